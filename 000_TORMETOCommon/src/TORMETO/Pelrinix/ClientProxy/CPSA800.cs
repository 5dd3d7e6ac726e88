/*
 * Computes report rows by passing a copy of the condition to a new BCSA800, which runs inside the
 * inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 不良在庫一覧表のクライアントプロキシです。
    /// </summary>
    public class CPSA800 : CPPelrinixBase
    {
        /// <summary>
        /// 不良在庫一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA800>> CalculateOutput(string callerId, BESA800Condition condition)
        {
            // A null condition fails here, before Invoke; the caller's own object is never passed
            // on.
            BESA800Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSA800().CalculateOutput(target));
        }
    }
}
