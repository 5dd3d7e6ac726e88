/*
 * Serves subject attribute groups through DAKmkAttributeGroup. SyncCache synchronizes the local
 * cache and returns the synchronized count, and Find returns the groups that match a condition.
 * Both work in a data session opened only if none is open, without a transaction.
 */
using TORMETO.Acc.BusinessEntity;
using System.Collections.Generic;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [科目属性グループ] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCKmkAttributeGroup : BusinessComponentBase
    {
        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAKmkAttributeGroup().SyncCache();
            return result;
        }
    
        /// <summary>条件に合う科目属性グループを返します。</summary>
        public virtual BusinessEntityResult<List<BEKmkAttributeGroup>> Find(BEKmkAttributeGroupCondition condition)
        {
            var result = new BusinessEntityResult<List<BEKmkAttributeGroup>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The condition goes to Select as is. Any filtering, including what a null condition
            // means, is decided by DAKmkAttributeGroup.
            result.Target = new DAKmkAttributeGroup().Select(condition);
            return result;
        }

}
}
