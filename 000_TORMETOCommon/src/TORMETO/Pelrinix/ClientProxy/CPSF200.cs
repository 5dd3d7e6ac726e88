/*
 * Computes report rows by passing a copy of the condition to a new BCSF200, which runs inside the
 * inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 振替明細表のクライアントプロキシです。
    /// </summary>
    public class CPSF200 : CPPelrinixBase
    {
        /// <summary>
        /// 振替明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESF200>> CalculateOutput(string callerId, BESF200Condition condition)
        {
            // A null condition fails here, before Invoke; the caller's own object is never passed
            // on.
            BESF200Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSF200().CalculateOutput(target));
        }
    }
}
