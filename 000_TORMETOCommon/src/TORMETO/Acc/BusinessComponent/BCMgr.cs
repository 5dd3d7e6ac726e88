/*
 * Serves business management categories through DAMgr. Find returns those matching a condition,
 * and SyncCache synchronizes the local cache and returns the number of rows synchronized. Both
 * open a session only if none is open.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [業務管理区分] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCMgr : BusinessComponentBase
    {
        /// <summary>条件に合う業務管理区分を返します。</summary>
        public virtual BusinessEntityResult<List<BEMgr>> Find(BEMgrCondition condition)
        {
            var result = new BusinessEntityResult<List<BEMgr>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAMgr().Select(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // No transaction is begun, and the count from DAMgr is returned unchanged in
            // BusinessValue.
            result.BusinessValue = new DAMgr().SyncCache();
            return result;
        }
    }
}
