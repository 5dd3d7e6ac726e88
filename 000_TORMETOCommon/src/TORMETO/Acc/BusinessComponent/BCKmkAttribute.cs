/*
 * Gives access to subject attributes through DAKmkAttribute. Find passes the condition straight to
 * Select and returns the matching list, and SyncCache returns the count reported by the
 * data-access cache synchronization. Neither method begins a transaction.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [科目属性] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCKmkAttribute : BusinessComponentBase
    {
        /// <summary>条件に合う科目属性を返します。</summary>
        public virtual BusinessEntityResult<List<BEKmkAttribute>> Find(BEKmkAttributeCondition condition)
        {
            var result = new BusinessEntityResult<List<BEKmkAttribute>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAKmkAttribute().Select(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The count from DAKmkAttribute.SyncCache is returned unchanged in BusinessValue.
            result.BusinessValue = new DAKmkAttribute().SyncCache();
            return result;
        }
    }
}
