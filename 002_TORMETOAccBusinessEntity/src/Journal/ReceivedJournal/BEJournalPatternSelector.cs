/*
 * Chooses the journal settings for a received transaction detail. FindJournalElements first looks
 * for a registered pattern whose key scores as similar, and only when none matches falls back to
 * logs of earlier journal results. Patterns are held one per TransactionDetailKey and edited
 * through SetJournalPattern and DeleteJournalPattern, while Update replaces logs after slips are
 * created. Both lookups score candidates with GetSamenessScore, drop scoreless ones and take the
 * highest, returning null when nothing scores.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class BEJournalPatternSelector : BusinessEntityBase, IBusinessEntityBase
    {
        public const string MasterName = "仕訳設定選択";

        /// <summary>
        /// One pattern per TransactionDetailKey; setting a pattern whose key already exists
        /// replaces the old one.
        /// </summary>
        private Dictionary<TransactionDetailKey, BEReceivedJournalPattern> m_Patterns;
        /// <summary>
        /// Order matters: on a score tie, the stable OrderByDescending in FindJournalElements keeps
        /// the earlier log, and Update puts new logs first.
        /// </summary>
        private List<BEReceivedJournalLog> m_Logs;

        internal BEJournalPatternSelector(IEnumerable<BEReceivedJournalPattern> patterns, IEnumerable<BEReceivedJournalLog> logs)
        {
            // ToDictionary throws if two patterns share a TransactionDetailKey.
            m_Patterns = patterns.ToDictionary(target => target.TransactionDetailKey);
            m_Logs = logs.ToList();
        }

        private BEJournalPatternSelector()
        {
        }

        internal JournalElements FindJournalElements(BETransactionDetail transactionDetail, BETransactionDetailReceivedSetting transactionDetailReceivedSetting)
        {
            var pattern = FindJournalPattern(transactionDetail.Key);
            if (pattern != null)
            {
                return new JournalElements(pattern);
            }

            // With LogPerBankAccount off, every log is a candidate; with it on, card accounts
            // still see all logs, while other accounts see only logs from the same account.
            var matchedLog = m_Logs
                .Where(log => !transactionDetailReceivedSetting.LogPerBankAccount || transactionDetail.Id.AccountId.IndustryType == MLIndustryType.Card || log.Id.AccountId == transactionDetail.Id.AccountId)
                .Select(log => new { Log = log, Score = log.Key.GetSamenessScore(transactionDetail.Key) })
                .Where(target => !target.Score.IsScoreless)
                .OrderByDescending(target => target.Score)
                .FirstOrDefault()?.Log;
            if (matchedLog != null)
            {
                return new JournalElements(matchedLog);
            }

            return null;
        }

        internal BEReceivedJournalPattern FindJournalPattern(BETransactionDetailKey targetKey)
        {
            var matchedPattern = m_Patterns
                .Select(pattern => new { Pattern = pattern.Value, Score = pattern.Value.Key.GetSamenessScore(targetKey) })
                .Where(target => !target.Score.IsScoreless)
                .OrderByDescending(target => target.Score)
                .FirstOrDefault()?.Pattern;

            return matchedPattern;
        }

        public BEReceivedJournalPattern FindJournalPattern(TransactionDetailKey targetKey)
        {
            return FindJournalPattern(new BETransactionDetailKey(targetKey));
        }

        public List<BEReceivedJournalPattern> FindJournalPatternList(SourceDetailType sourceType)
        {
            return m_Patterns.Values.Where(value => value.TransactionDetailKey.SourceType == sourceType).ToList();
        }

        public void SetJournalPattern(BEReceivedJournalPattern pattern)
        {
            if (pattern == null || pattern.Key == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(pattern));
            }

            m_Patterns[pattern.TransactionDetailKey] = pattern;
        }

        public void DeleteJournalPattern(BEReceivedJournalPattern pattern)
        {
            if (pattern == null || pattern.Key == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(pattern));
            }

            // Deleting a pattern whose key is absent leaves the collection unchanged.
            if (ContainsJournalPatternKey(pattern))
            {
                m_Patterns.Remove(pattern.TransactionDetailKey);
            }
        }

        public bool ContainsJournalPatternKey(BEReceivedJournalPattern pattern)
        {
            if (pattern == null || pattern.Key == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(pattern));
            }

            return m_Patterns.ContainsKey(pattern.TransactionDetailKey);
        }

        public void Update(ReceivedJournalCreateSlipResult result)
        {
            // Keeps one log per (KeyId, AccountId). The second OrderBy re-sorts by UpdateTime and,
            // being stable, leaves equal times in DetailId order, so Last takes the latest update
            // and, on a tie, the highest DetailId. For example, two logs at time 12 with DetailId
            // 3 and 7 keep 7.
            var logs = result.Logs
                .GroupBy(log => Tuple.Create(log.KeyId, log.Id.AccountId))
                .Select(group => group.OrderBy(log => log.Id.DetailId).OrderBy(log => log.UpdateTime).Last())
                .ToList();
            var ids = new HashSet<Tuple<int, MLAccountId>>(logs.Select(log => Tuple.Create(log.KeyId, log.Id.AccountId)));
            // New logs replace old ones with the same (KeyId, AccountId) and go first; the
            // remaining old logs follow in their previous order.
            m_Logs = logs.Concat(m_Logs.Where(log => !ids.Contains(Tuple.Create(log.KeyId, log.Id.AccountId)))).ToList();
        }

        /// <summary>
        /// There are no rules to check here: the message is always empty, and Validate always
        /// returns true.
        /// </summary>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// obj receives the collections of a CloneBySerializer copy, not this instance's own.
        /// </summary>
        public void CopyTo(BEJournalPatternSelector obj)
        {
            var cloned = CloneBySerializer();
            obj.m_Patterns = cloned.m_Patterns;
            obj.m_Logs = cloned.m_Logs;
        }

        public BEJournalPatternSelector Clone()
        {
            return CloneBySerializer();
        }

        public new BEJournalPatternSelector CloneBySerializer()
        {
            return (BEJournalPatternSelector)base.CloneBySerializer();
        }
    }
}
