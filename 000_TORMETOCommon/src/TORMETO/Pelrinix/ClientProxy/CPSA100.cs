/*
 * Computes report rows by handing a copy of the condition to a new BCSA100, which runs inside the
 * inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫表のクライアントプロキシです。
    /// </summary>
    public class CPSA100 : CPPelrinixBase
    {
        /// <summary>
        /// 在庫表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA100>> CalculateOutput(string callerId, BESA100Condition condition)
        {
            // A null condition fails here, before Invoke; the caller's own object is never passed
            // on.
            BESA100Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSA100().CalculateOutput(target));
        }
    }
}
