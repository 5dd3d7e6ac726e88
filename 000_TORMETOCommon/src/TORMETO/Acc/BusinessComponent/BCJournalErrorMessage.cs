/*
 * Thin wrappers over DAJournalErrorMessage: each method opens a data session without a transaction
 * if none is open, makes one DA call and wraps the returned value. Find returns what SelectWrapper
 * gives for the condition, and SyncCache returns the DA's synced count as BusinessValue.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [伝票エラーメッセージ] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCJournalErrorMessage : BusinessComponentBase
    {
        /// <summary>条件に合う伝票エラーメッセージ（内容とともに）を返します。</summary>
        public virtual BusinessEntityResult<List<BEJournalErrorMessage>> Find(BEJournalErrorMessageCondition condition)
        {
            var result = new BusinessEntityResult<List<BEJournalErrorMessage>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAJournalErrorMessage().SelectWrapper(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAJournalErrorMessage().SyncCache();
            return result;
        }
    }
}
