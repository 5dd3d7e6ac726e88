/*
 * Looks up logged journal lines from deal transfers. It passes the log condition to a new
 * BCDealReceivedJournalLog under the callerId context that CPInProcess.Call sets.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引仕訳転送ログ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPDealReceivedJournalLog
    {
        /// <summary>条件に合う仕訳の明細を返します。</summary>
        public virtual BusinessEntityResult<List<BEDealReceivedJournal>> Find(string callerId, BEDealReceivedJournalLogCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCDealReceivedJournalLog().Find(condition));
        }
    }
}
