/*
 * Client proxy for receipt rows. CalculateOutput takes a Clone of the condition and hands it to a
 * new BCH6200, inside the call context that the base Invoke sets for callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 領収書発行のクライアントプロキシです。
    /// </summary>
    public class CPH6200 : CPPelrinixBase
    {
        /// <summary>
        /// 領収書にする行を読みます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH6200>> CalculateOutput(string callerId, BEH6200Condition condition)
        {
            // The copy is made before Invoke sets the context, and only target, not condition,
            // reaches the business component.
            BEH6200Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH6200().CalculateOutput(target));
        }
    }
}
