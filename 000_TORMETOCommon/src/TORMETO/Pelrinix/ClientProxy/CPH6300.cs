/*
 * Client proxy for payment detail rows. CalculateOutput clones the condition and runs a new
 * BCH6300's CalculateOutput through the base Invoke, under callerId's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 入金明細表のクライアントプロキシです。
    /// </summary>
    public class CPH6300 : CPPelrinixBase
    {
        /// <summary>
        /// 入金明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH6300>> CalculateOutput(string callerId, BEH6300Condition condition)
        {
            // The copy is made before Invoke, so the business component is handed target and never
            // the caller's condition reference.
            BEH6300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH6300().CalculateOutput(target));
        }
    }
}
