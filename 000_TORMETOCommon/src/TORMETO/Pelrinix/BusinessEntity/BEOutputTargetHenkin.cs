/*
 * Supplies the refund column of a balance report, with the fixed name Henkin and title 返金.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表の返金の列です（振替合計に含まれます）。
    /// </summary>
    [Serializable]
    public class BEOutputTargetHenkin : IBalanceOutputTarget
    {

        /// <summary>列の名前</summary>
        public string Name { get { return "Henkin"; } }

        /// <summary>見出し</summary>
        public string Title { get { return "返金"; } }

        /// <summary>行のこの列の金額を返します。</summary>
        public decimal GetValue(BEBalance balance)
        {
            // Passes BEBalance.Henkin through unchanged; this column adds nothing to the transfer
            // total itself.
            return balance.Henkin;
        }
    }
}
