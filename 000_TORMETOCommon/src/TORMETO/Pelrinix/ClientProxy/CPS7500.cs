/*
 * CalculateOutput clones the payables detail condition and runs a new BCS7500 on the clone through
 * the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 買掛金・未払金の明細表のクライアントプロキシです。
    /// </summary>
    public class CPS7500 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES7500>> CalculateOutput(string callerId, BES7500Condition condition)
        {
            // The cast back to BES7500Condition throws InvalidCastException if Clone yields
            // another type.
            BES7500Condition target = (BES7500Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS7500().CalculateOutput(target));
        }
    }
}
