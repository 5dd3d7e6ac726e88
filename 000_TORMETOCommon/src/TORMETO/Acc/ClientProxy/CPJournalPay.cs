/*
 * Reads and replaces payroll journal entries through a new BCJournalPay built in each lambda, run
 * by CPInProcess.Call with the caller id.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [給与仕訳] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPJournalPay
    {
        /// <summary>給与仕訳を取得します（withLock ならロックも取ります）。</summary>
        public virtual BusinessEntityWithLockResult<List<BEJournalPay>> Get(string callerId, bool withLock)
        {
            return CPInProcess.Call(callerId, () => new BCJournalPay().Get(withLock));
        }

        /// <summary>給与仕訳を置き換えます。</summary>
        public virtual BusinessEntityResult<List<BEJournalPay>> Modify(string callerId, List<BEJournalPay> journalPayList)
        {
            // The whole list is handed over in one call, and what comes back is whatever
            // CPInProcess.Call returns for BCJournalPay.Modify.
            return CPInProcess.Call(callerId, () => new BCJournalPay().Modify(journalPayList));
        }
    }
}
