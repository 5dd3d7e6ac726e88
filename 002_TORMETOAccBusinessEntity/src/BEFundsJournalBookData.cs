using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金仕訳帳の仕訳明細(伝票明細に仕訳ヘッダーIDを加えたもの)
    /// </summary>
    [Serializable]
    public class BEFundsJournalBookData : BEInputSlipData
    {
        /// <summary>仕訳ヘッダーID</summary>
        public int JournalHeaderId { get; set; }
    }
}
