/*
 * Gathers the pieces needed to build a deposit-related journal entry into one object, filled from
 * either a saved journal log or a journal pattern. The log constructor assigns every part as it
 * is. The pattern constructor builds a new main element holding only the pattern's business ID and
 * wraps the summary texts in new summary objects. After construction, only the three lock types
 * can be changed.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 預り金仕訳作成に必要な詰め替えの集約クラス
    /// </summary>
    internal class JournalElements
    {
        #region プロパティ

        /// <summary>
        /// 会計区分Id
        /// </summary>
        public int MgrId { get; }

        /// <summary>
        /// 仕訳明細情報
        /// </summary>
        public BEJournalElements MainElements { get; }

        /// <summary>
        /// 相殺仕訳情報
        /// </summary>
        public BEJournalElements MatchElements { get; }

        /// <summary>
        /// 手数料仕訳情報
        /// </summary>
        public BEJournalFeeElements FeeElements { get; }

        /// <summary>
        /// 摘要情報
        /// </summary>
        public BEJournalSummary JournalSummary { get; }

        /// <summary>
        /// 手数料摘要情報
        /// </summary>
        public BEJournalSummary FeeJournalSummary { get; }

        /// <summary>
        /// 仕訳詳細科目ロック項目
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 仕訳詳細会計ロック項目
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 仕訳詳細事業ロック項目
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        #endregion プロパティ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="receivedJournalLog">指定された仕訳</param>
        public JournalElements(BEReceivedJournalLog receivedJournalLog)
        {
            // Each part is assigned directly from the log without building new objects.
            this.MgrId = receivedJournalLog.MgrId;
            this.MainElements = receivedJournalLog.MainElements;
            this.MatchElements = receivedJournalLog.MatchElements;
            this.FeeElements = receivedJournalLog.FeeElements;
            this.JournalSummary = receivedJournalLog.JournalSummary;
            this.FeeJournalSummary = receivedJournalLog.FeeJournalSummary;
            this.KmkLockType = receivedJournalLog.KmkLockType;
            this.MgrLockType = receivedJournalLog.MgrLockType;
            this.BuLockType = receivedJournalLog.BuLockType;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="receivedJournalPattern">指定された仕訳パターン</param>
        public JournalElements(BEReceivedJournalPattern receivedJournalPattern)
        {
            // A pattern holds no full main element, so the parts below are built differently from
            // the log constructor.
            this.MgrId = receivedJournalPattern.MgrId;
            // A fresh Main-type element is created with only BuId set from the pattern; its other
            // members stay as its constructor leaves them.
            this.MainElements = new BEJournalElements(BEJournalElements.JournalElementType.Main)
            {
                BuId = receivedJournalPattern.MainBuId
            };
            // Match and fee elements are taken straight from the pattern, unlike the main element
            // and the summaries.
            this.MatchElements = receivedJournalPattern.MatchElements;
            this.FeeElements = receivedJournalPattern.FeeElements;
            // The pattern stores plain summary text, so each text is wrapped in a new
            // BEJournalSummary with only SummaryText set.
            this.JournalSummary = new BEJournalSummary()
            {
                SummaryText = receivedJournalPattern.SummaryText
            };
            this.FeeJournalSummary = new BEJournalSummary()
            {
                SummaryText = receivedJournalPattern.FeeSummaryText
            };
            // Lock types come from the pattern but stay settable, so later steps can override
            // them.
            this.KmkLockType = receivedJournalPattern.KmkLockType;
            this.MgrLockType = receivedJournalPattern.MgrLockType;
            this.BuLockType = receivedJournalPattern.BuLockType;
        }
    }
}
