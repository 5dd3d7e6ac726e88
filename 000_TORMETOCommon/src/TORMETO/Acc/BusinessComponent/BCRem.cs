/*
 * Wraps DARem for two business calls: Find returns the rows that match a condition, and SyncCache
 * returns the count from DARem.SyncCache. Each opens a data session only if none is open and puts
 * the value into a result object.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [摘要] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCRem : BusinessComponentBase
    {
        /// <summary>条件に合う摘要を返します。</summary>
        public virtual BusinessEntityResult<List<BERem>> Find(BERemCondition condition)
        {
            var result = new BusinessEntityResult<List<BERem>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DARem().SelectWrapper(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The count is passed through as it is; no error status is set here.
            result.BusinessValue = new DARem().SyncCache();
            return result;
        }
    }
}
