/*
 * Computes report rows by casting the result of Clone back to BESA600Condition and letting a new
 * BCSA600 process it inside the inherited Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 棚卸調査表のクライアントプロキシです。
    /// </summary>
    public class CPSA600 : CPPelrinixBase
    {
        /// <summary>
        /// 棚卸調査表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA600>> CalculateOutput(string callerId, BESA600Condition condition)
        {
            // A null condition throws here before Invoke; the business component gets only the
            // copy.
            BESA600Condition target = (BESA600Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCSA600().CalculateOutput(target));
        }
    }
}
