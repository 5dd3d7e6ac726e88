/*
 * Computes report rows by casting the result of Clone back to BESA500Condition and running a new
 * BCSA500 on it inside the inherited Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫順位表のクライアントプロキシです。
    /// </summary>
    public class CPSA500 : CPPelrinixBase
    {
        /// <summary>
        /// 在庫順位表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA500>> CalculateOutput(string callerId, BESA500Condition condition)
        {
            // A null condition throws here before Invoke; the business component gets only the
            // copy.
            BESA500Condition target = (BESA500Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCSA500().CalculateOutput(target));
        }
    }
}
