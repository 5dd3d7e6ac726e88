/*
 * Fetches a single journal pattern selector for a condition by running a new
 * BCJournalPatternSelector inside CPInProcess.Call. The received-pattern writes are declared in
 * CPJournalPatternSelector.ReceivedJournalPattern.cs.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// 仕訳設定選択のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPJournalPatternSelector
    {
        /// <summary>取引の種類の仕訳設定選択を取得します。</summary>
        public virtual BusinessEntityResult<BEJournalPatternSelector> Get(string callerId, BEJournalPatternSelectorCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCJournalPatternSelector().Get(condition));
        }
    }
}
