/*
 * Builds a journal pattern selector for one source detail type. It reads all received journal
 * patterns and the latest received journal log for each key. Both lists are then filtered in
 * memory to entries whose transaction detail key has the condition's SourceDetailType, and both
 * are passed to the BEJournalPatternSelector constructor.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// 仕訳設定選択（受入仕訳パターンと、キーごとに最新の受入仕訳ログ）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public partial class BCJournalPatternSelector : BusinessComponentBase
    {
        /// <summary>取引の種類（条件の SourceDetailType）の受入仕訳パターンと受入仕訳ログから、仕訳設定選択を作ります。</summary>
        public virtual BusinessEntityResult<BEJournalPatternSelector> Get(BEJournalPatternSelectorCondition condition)
        {
            var result = new BusinessEntityResult<BEJournalPatternSelector>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            List<BEReceivedJournalPattern> patterns = new DAReceivedJournalPattern().Select(null, false)
                .Where(pattern => pattern.TransactionDetailKey.SourceType == condition.SourceDetailType)
                .ToList();
            // Unlike the pattern filter above, log entries with no TransactionDetailKey are
            // dropped before their SourceType is compared.
            List<BEReceivedJournalLog> logs = new DAReceivedJournalLog().SelectLatestEachKey(null, false)
                .Where(log => log.TransactionDetailKey != null && log.TransactionDetailKey.SourceType == condition.SourceDetailType)
                .ToList();
            result.Target = new BEJournalPatternSelector(patterns, logs);
            return result;
        }
    }
}
