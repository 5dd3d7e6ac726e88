/*
 * Adds a trade search to CPJournal that returns summary rows instead of full slips. It runs
 * Find_Trade on a new BCJournal inside CPInProcess.Call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPJournal
    {
        /// <summary>条件に合う伝票の ID、会計区分、日付、伝票番号、事業の一覧（取引の検索結果）を取得します。</summary>
        public virtual BusinessEntityResult<List<BEJournalSearchResult>> Find_Trade(string callerId, BEInputSlipCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().Find_Trade(condition));
        }
    }
}
