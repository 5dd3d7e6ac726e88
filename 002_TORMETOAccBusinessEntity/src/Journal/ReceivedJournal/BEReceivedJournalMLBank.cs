/*
 * Exposes the base journal's generic transaction-detail key slots under bank-specific names: the
 * first slot is the summary, the second the remarks, the third the branch name.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 仕入ジャーナル情報クラス（McLianaさんの）
    /// </summary>
    public class BEReceivedJournalMLBank : BEReceivedJournal
    {
        // 別の自動組み立てからはコールされたくないのでinternal
        internal BEReceivedJournalMLBank(MLTransactionDetailId id, BETransactionDetailKey key) : base(id, key)
        {
            // The body is empty; all state goes through the base constructor, which receives the
            // id and key unchanged.
            ;
        }

        /// <summary>
        /// 摘要取得メソッド
        /// </summary>
        public string Summary
        {
            // If TransactionDetailKey or Key1 is null, this falls back to an empty string, so the
            // getter never returns null.
            get { return this.TransactionDetailKey?.Key1 ?? string.Empty; }
        }

        /// <summary>
        /// 備考情報取得メソッド
        /// </summary>
        public string Remarks
        {
            get { return this.TransactionDetailKey?.Key2 ?? string.Empty; }
        }

        /// <summary>
        /// 支店名取得メソッド
        /// </summary>
        public string BranchName
        {
            // This applies the same null-to-empty fallback to the third slot.
            get { return this.TransactionDetailKey?.Key3 ?? string.Empty; }
        }
    }
}
