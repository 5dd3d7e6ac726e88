/*
 * Exposes account subjects through DAKmk. Find returns the joined subject rows matching a
 * condition, and SyncCache synchronizes the local cache of the subject tables and returns how many
 * rows were synchronized. Each method opens a data session only if none is open and begins no
 * transaction.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [勘定科目] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCKmk : BusinessComponentBase
    {
        /// <summary>条件に合う勘定科目を返します。</summary>
        public virtual BusinessEntityResult<List<BEKmk>> Find(BEKmkCondition condition)
        {
            var result = new BusinessEntityResult<List<BEKmk>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // This is the same SelectJoinKmk query that BCPastZan uses to build its report lines.
            result.Target = new DAKmk().SelectJoinKmk(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAKmk().SyncCacheKmkTables();
            return result;
        }
    }
}
