/*
 * Looks up departments and syncs their local cache. Each method opens a data session only if none
 * is open, and none of them closes it before returning. GetCommonBu takes the first non-deletable
 * department of an accounting division. When there is none, it sets NotFound and a message built
 * with the term from TermTool.
 */
using System.Linq;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [部門] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCBu : BusinessComponentBase
    {
        /// <summary>条件に合う部門を返します。</summary>
        public virtual BusinessEntityResult<List<BEBu>> Find(BEBuCondition condition)
        {
            var result = new BusinessEntityResult<List<BEBu>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DABu().Select(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The count that DABu.SyncCache returns is passed through unchanged as BusinessValue.
            result.BusinessValue = new DABu().SyncCache();
            return result;
        }
    

        /// <summary>会計区分の共通部門（削除できない部門）を返します。</summary>
        public virtual BusinessEntityResult<BEBu> GetCommonBu(int mgrId)
        {
            var result = new BusinessEntityResult<BEBu>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // FirstOrDefault keeps only the first row when several non-deletable departments come
            // back. An empty list yields null, which takes the NotFound branch below.
            result.Target = new DABu().SelectNotDeletableBu(mgrId).FirstOrDefault();
            if (result.Target == null)
            {
                result.Status = BusinessStatus.NotFound;
                result.ErrorMessage = "共通の" + TermTool.事業 + "が登録されていません。";
            }
            return result;
        }
}
}
