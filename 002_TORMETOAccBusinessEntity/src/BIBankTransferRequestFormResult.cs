/*
 * Carries the result of the bank transfer request form search: the form list plus the Id lists of
 * journal details and headers to update, each kept separately for the current and previous
 * settlement areas.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 振替依頼書発行 条件での検索結果
    /// </summary>
    [System.Serializable]
    public class BIBankTransferRequestFormResult : BusinessResult
    {
        /// <summary>
        /// 検索結果リスト
        /// </summary>
        public List<BEBankTransferRequestForm> BankTransferRequestFormList { get; set; }

        /// <summary>
        /// 更新対象の明細Idリスト
        /// </summary>
        public List<int> UpdateJournalIdList { get; set; }

        /// <summary>
        /// 更新対象の明細Idリスト（旧決算のみ）
        /// </summary>
        public List<int> UpdatePreviousAreaJournalIdList { get; set; }

        /// <summary>
        /// 更新対象のヘッダーIdリスト
        /// </summary>
        public List<int> UpdateJournalHeaderIdList { get; set; }

        /// <summary>
        /// 更新対象のヘッダーIdリスト（旧決算のみ）
        /// </summary>
        public List<int> UpdatePreviousAreaJournalHeaderIdList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BIBankTransferRequestFormResult()
            : base()
        {
            // Every list starts empty, so callers can add to it or loop over it right after
            // construction.
            this.BankTransferRequestFormList = new List<BEBankTransferRequestForm>();
            // Current-area detail Ids; the previous area has its own list so the two areas can be
            // updated apart.
            this.UpdateJournalIdList = new List<int>();
            // Previous-area detail Ids only.
            this.UpdatePreviousAreaJournalIdList = new List<int>();
            // Current-area header Ids.
            this.UpdateJournalHeaderIdList = new List<int>();
            // Previous-area header Ids.
            this.UpdatePreviousAreaJournalHeaderIdList = new List<int>();
        }
    }
}
