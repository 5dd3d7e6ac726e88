/*
 * Computes report rows: the cloned condition is cast to BESA700Condition, and a fresh BCSA700
 * handles it inside the inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 棚卸表のクライアントプロキシです。
    /// </summary>
    public class CPSA700 : CPPelrinixBase
    {
        /// <summary>
        /// 棚卸表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA700>> CalculateOutput(string callerId, BESA700Condition condition)
        {
            // A null condition throws here before Invoke; the business component gets only the
            // copy.
            BESA700Condition target = (BESA700Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCSA700().CalculateOutput(target));
        }
    }
}
