/*
 * Supplies the transfer-total column (C) of a balance report, with the fixed name FurikaeTotal and
 * title 振替合計.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表の振替合計（C：振替と返金の計）の列です。
    /// </summary>
    [Serializable]
    public class BEOutputTargetFurikaeTotal : IBalanceOutputTarget
    {

        /// <summary>列の名前</summary>
        public string Name { get { return "FurikaeTotal"; } }

        /// <summary>見出し</summary>
        public string Title { get { return "振替合計"; } }

        /// <summary>行のこの列の金額を返します。</summary>
        public decimal GetValue(BEBalance balance)
        {
            // Returns the stored FurikaeTotal as is; Furikae1, Furikae2 and Henkin are not summed
            // here.
            return balance.FurikaeTotal;
        }
    }
}
