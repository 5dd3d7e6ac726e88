/*
 * Returns the trade search list by opening the data session if needed and passing the slip
 * condition unchanged to the data-access SelectTrade query.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCJournal
    {
        /// <summary>条件に合う伝票の ID、会計区分、日付、伝票番号、事業の一覧を返します（DAJournal.SelectTrade）。</summary>
        public virtual BusinessEntityResult<List<BEJournalSearchResult>> Find_Trade(BEInputSlipCondition condition)
        {
            var result = new BusinessEntityResult<List<BEJournalSearchResult>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = CreateDAJournal().SelectTrade(condition);
            return result;
        }
    }
}
