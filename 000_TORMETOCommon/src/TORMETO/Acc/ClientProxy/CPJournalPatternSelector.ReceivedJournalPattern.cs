/*
 * Adds writes for received journal patterns to CPJournalPatternSelector. Each hands the pattern
 * object, as given, to a new BCJournalPatternSelector created in the lambda that CPInProcess.Call
 * runs under the caller id. Create and Modify return the pattern inside a BusinessEntityResult.
 * Erase returns only a plain BusinessResult with no entity.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPJournalPatternSelector
    {
        /// <summary>受入仕訳パターン（仕訳設定）を登録します。</summary>
        public virtual BusinessEntityResult<BEReceivedJournalPattern> CreateReceivedJournalPattern(string callerId, BEReceivedJournalPattern pattern)
        {
            return CPInProcess.Call(callerId, () => new BCJournalPatternSelector().CreateReceivedJournalPattern(pattern));
        }

        /// <summary>受入仕訳パターン（仕訳設定）を変更します。</summary>
        public virtual BusinessEntityResult<BEReceivedJournalPattern> ModifyReceivedJournalPattern(string callerId, BEReceivedJournalPattern pattern)
        {
            return CPInProcess.Call(callerId, () => new BCJournalPatternSelector().ModifyReceivedJournalPattern(pattern));
        }

        /// <summary>受入仕訳パターン（仕訳設定）を削除します。</summary>
        public virtual BusinessResult EraseReceivedJournalPattern(string callerId, BEReceivedJournalPattern pattern)
        {
            return CPInProcess.Call(callerId, () => new BCJournalPatternSelector().EraseReceivedJournalPattern(pattern));
        }
    }
}
