/*
 * Manages received-journal patterns, each bound to a transaction detail key. Create and Modify
 * first validate the pattern and, if it is invalid, return its invalid message without opening a
 * session. Then, in a transaction, they look up a stored key with the same unique items and reject
 * the request when any pattern already points at that key. Create reuses a matching key that no
 * pattern uses, or inserts a new one, and inserts a copy of the pattern bound to that key's ID.
 * Modify updates the key and the pattern in place. Erase deletes only the pattern.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCJournalPatternSelector
    {
        /// <summary>同じ明細キーの仕訳設定があるときのメッセージ</summary>
        private const string PatternExistsMessage = "指定した仕訳設定条件はすでに登録されています。";

        /// <summary>受入仕訳パターン（仕訳設定）を、明細キーを登録（登録済みならそれを使って）して登録します。</summary>
        public virtual BusinessEntityResult<BEReceivedJournalPattern> CreateReceivedJournalPattern(BEReceivedJournalPattern pattern)
        {
            var result = new BusinessEntityResult<BEReceivedJournalPattern>();
            if (!pattern.Validate())
            {
                result.SetErrorInfo(null, pattern.GetInvalidMessage());
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var keyGateway = new DATransactionDetailKeyPostgres();
            BETransactionDetailKey stored = keyGateway.SelectByTargetUniqueItem(new[] { pattern.Key }).FirstOrDefault();
            var patternGateway = new DAReceivedJournalPattern();
            // All patterns are loaded and checked in memory for the key's ID. A stored key that no
            // pattern uses is not an error; it is reused below.
            if (stored != null && patternGateway.Select(null, true).Any(existing => existing.KeyId == stored.Id))
            {
                result.SetErrorInfo(null, PatternExistsMessage);
                return result;
            }
            // The inserted key's ID is what the new pattern is constructed with.
            BETransactionDetailKey key = stored ?? keyGateway.Insert(new[] { pattern.Key }).First();
            BEReceivedJournalPattern target = CopyWithKey(pattern, key);
            result.Target = patternGateway.Insert(target);
            CloseSession();
            return result;
        }

        /// <summary>受入仕訳パターン（仕訳設定）と、その明細キーの内容を変更します。</summary>
        public virtual BusinessEntityResult<BEReceivedJournalPattern> ModifyReceivedJournalPattern(BEReceivedJournalPattern pattern)
        {
            var result = new BusinessEntityResult<BEReceivedJournalPattern>();
            if (!pattern.Validate())
            {
                result.SetErrorInfo(null, pattern.GetInvalidMessage());
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var keyGateway = new DATransactionDetailKeyPostgres();
            // The pattern's own key is excluded. Example: a pattern with KeyId 8 saved with
            // unchanged items finds only key 8 and passes; if its items now match key 9, which
            // another pattern uses, it is rejected.
            BETransactionDetailKey same = keyGateway.SelectByTargetUniqueItem(new[] { pattern.Key }).FirstOrDefault(key => key.Id != pattern.KeyId);
            var patternGateway = new DAReceivedJournalPattern();
            if (same != null && patternGateway.Select(null, true).Any(existing => existing.KeyId == same.Id))
            {
                result.SetErrorInfo(null, PatternExistsMessage);
                return result;
            }
            // The key row is updated rather than replaced, so the pattern keeps its KeyId.
            keyGateway.Update(new[] { pattern.Key });
            result.Target = patternGateway.Update(pattern);
            CloseSession();
            return result;
        }

        /// <summary>受入仕訳パターン（仕訳設定）を削除します。明細キーは受入仕訳ログが使うので残します。</summary>
        public virtual BusinessResult EraseReceivedJournalPattern(BEReceivedJournalPattern pattern)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // Delete returns the number of rows removed; zero means the row was already changed or
            // gone, and that is reported as an error.
            if (new DAReceivedJournalPattern().Delete(pattern) == 0)
            {
                result.SetErrorInfo(null, "仕訳設定はほかの利用者が変更または削除しています。");
            }
            CloseSession();
            return result;
        }

        /// <summary>
        /// Builds a new pattern constructed with the stored key's ID. Only the listed fields are
        /// taken, from a clone of the input, and Key is set to the stored key rather than the
        /// input's.
        /// </summary>
        private static BEReceivedJournalPattern CopyWithKey(BEReceivedJournalPattern pattern, BETransactionDetailKey key)
        {
            BEReceivedJournalPattern copied = pattern.Clone();
            return new BEReceivedJournalPattern(key.Id)
            {
                Key = key,
                MgrId = copied.MgrId,
                MainBuId = copied.MainBuId,
                MatchElements = copied.MatchElements,
                FeeElements = copied.FeeElements,
                SummaryText = copied.SummaryText,
                FeeSummaryText = copied.FeeSummaryText,
                KmkLockType = copied.KmkLockType,
                MgrLockType = copied.MgrLockType,
                BuLockType = copied.BuLockType,
            };
        }
    }
}
