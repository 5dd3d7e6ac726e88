/*
 * CalculateOutput clones the payables balance condition and runs a new BCS7400 on the clone
 * through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 買掛金・未払金残高表のクライアントプロキシです。
    /// </summary>
    public class CPS7400 : CPPelrinixBase
    {
        /// <summary>
        /// 残高表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES7400>> CalculateOutput(string callerId, BES7400Condition condition)
        {
            // Only the clone reaches the component, and a null condition throws here.
            BES7400Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS7400().CalculateOutput(target));
        }
    }
}
