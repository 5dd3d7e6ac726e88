/*
 * Identifies one funds journal line by header ID, line ID and debit/credit side. Clone returns
 * base.Clone cast to this type, and the explicit ICloneable.Clone forwards to it.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金仕訳帳の仕訳明細のID
    /// </summary>
    [Serializable]
    public class BEFundsJournalDataId : BusinessEntityBase, ICloneable
    {
        /// <summary>仕訳ヘッダーID</summary>
        public int HeaderId { get; set; }

        /// <summary>仕訳明細ID</summary>
        public int DataId { get; set; }

        /// <summary>貸借区分</summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>複製</summary>
        public new BEFundsJournalDataId Clone()
        {
            return (BEFundsJournalDataId)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
