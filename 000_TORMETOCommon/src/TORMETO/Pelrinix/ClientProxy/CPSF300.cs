/*
 * Computes report rows by passing a copy of the condition to a new BCSF300, which runs inside the
 * inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 振替一覧表のクライアントプロキシです。
    /// </summary>
    public class CPSF300 : CPPelrinixBase
    {
        /// <summary>
        /// 振替一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESF300>> CalculateOutput(string callerId, BESF300Condition condition)
        {
            // A null condition fails here, before Invoke; the caller's own object is never passed
            // on.
            BESF300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSF300().CalculateOutput(target));
        }
    }
}
