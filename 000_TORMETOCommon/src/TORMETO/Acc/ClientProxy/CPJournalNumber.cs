/*
 * Looks up journal number counters by passing the condition to a new BCJournalNumber inside
 * CPInProcess.Call. ModifyNumber, declared in CPJournalNumber.N210.cs, adds the counter update.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [伝票番号の採番カウンタ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPJournalNumber
    {
        /// <summary>条件に合う採番カウンタを取得します。</summary>
        public virtual BusinessEntityResult<List<BEJournalNumber>> Find(string callerId, BEJournalNumberCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCJournalNumber().Find(condition));
        }
    }
}
