/*
 * Exposes the first two generic transaction-detail key slots under card-specific names: what the
 * transaction was for, and who used the card.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 仕入ジャーナル情報クラス（McLianaさんの）
    /// </summary>
    public class BEReceivedJournalMLCard : BEReceivedJournal
    {
        // 別の自動組み立てからはコールされたくないのでinternal
        internal BEReceivedJournalMLCard(MLTransactionDetailId id, BETransactionDetailKey key) : base(id, key)
        {
            ;
        }

        /// <summary>
        /// 取引内容取得メソッド
        /// </summary>
        public string UseTo
        {
            // This yields an empty string, not null, when the key object or Key1 is missing.
            get { return this.TransactionDetailKey?.Key1 ?? string.Empty; }
        }

        /// <summary>
        /// 利用者取得メソッド
        /// </summary>
        public string UserName
        {
            // As with UseTo, a null key or a null Key2 gives an empty string.
            get { return this.TransactionDetailKey?.Key2 ?? string.Empty; }
        }
    }
}
