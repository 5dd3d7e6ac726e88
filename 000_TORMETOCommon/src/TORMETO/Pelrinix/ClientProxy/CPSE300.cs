/*
 * Computes report rows by passing a copy of the condition to a new BCSE300, which runs inside the
 * inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仮出荷一覧表のクライアントプロキシです。
    /// </summary>
    public class CPSE300 : CPPelrinixBase
    {
        /// <summary>
        /// 仮出荷一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESE300>> CalculateOutput(string callerId, BESE300Condition condition)
        {
            // A null condition fails here, before Invoke; the caller's own object is never passed
            // on.
            BESE300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSE300().CalculateOutput(target));
        }
    }
}
