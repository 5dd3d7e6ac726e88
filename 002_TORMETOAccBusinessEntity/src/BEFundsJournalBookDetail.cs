/*
 * Wraps one funds journal line, held in SlipData, with the debit/credit mode for the fund side and
 * two flags that mark fund-transfer and profit-and-loss trades. Clone casts base.Clone to this
 * type and is also reachable through ICloneable.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金仕訳帳の明細
    /// </summary>
    [Serializable]
    public class BEFundsJournalBookDetail : BusinessEntityBase, ICloneable
    {
        /// <summary>資金側の貸借</summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>資金移動</summary>
        public bool FundTradeMode { get; set; }

        /// <summary>損益取引</summary>
        public bool PLTradeMode { get; set; }

        /// <summary>仕訳明細</summary>
        public BEFundsJournalBookData SlipData { get; set; }

        /// <summary>複製</summary>
        public new BEFundsJournalBookDetail Clone()
        {
            return (BEFundsJournalBookDetail)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
