/*
 * Read-only lookup that opens a data session if none is open and returns the journal detail rows
 * selected for the given deal-data condition, wrapped in a result object.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [取引仕訳転送ログ] のビジネス コンポーネントです。取引データごとに入力（転送）した仕訳の明細を返します。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCDealReceivedJournalLog : BusinessComponentBase
    {
        /// <summary>条件（取引データ ID）に合う仕訳の明細を返します。</summary>
        public virtual BusinessEntityResult<List<BEDealReceivedJournal>> Find(BEDealReceivedJournalLogCondition condition)
        {
            var result = new BusinessEntityResult<List<BEDealReceivedJournal>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The data-access object comes from the DAFactory singleton rather than being
            // constructed here.
            result.Target = DAFactory.Instance.CreateDADealReceivedJournalLog().SelectDealDataDetail(condition);
            return result;
        }
    }
}
