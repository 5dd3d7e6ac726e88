/*
 * Client proxy for receivables detail rows. CalculateOutput clones and casts the condition, then
 * runs a new BCH7500's CalculateOutput inside the call context that the base Invoke sets for
 * callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売掛金の明細表のクライアントプロキシです。
    /// </summary>
    public class CPH7500 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH7500>> CalculateOutput(string callerId, BEH7500Condition condition)
        {
            // The copy is made before Invoke, and only target is captured by the delegate passed
            // to it.
            BEH7500Condition target = (BEH7500Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCH7500().CalculateOutput(target));
        }
    }
}
