/*
 * Returns the department groups that match a condition, through DABuGroup.SelectWrapper, and syncs
 * the local cache, returning the count DABuGroup reports. Both methods open a data session only if
 * none is open, and neither closes it.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [部門グループ] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCBuGroup : BusinessComponentBase
    {
        /// <summary>条件に合う部門グループを返します。</summary>
        public virtual BusinessEntityResult<List<BEBuGroup>> Find(BEBuGroupCondition condition)
        {
            var result = new BusinessEntityResult<List<BEBuGroup>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DABuGroup().SelectWrapper(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The synced count from DABuGroup is passed through unchanged as BusinessValue.
            result.BusinessValue = new DABuGroup().SyncCache();
            return result;
        }
    }
}
