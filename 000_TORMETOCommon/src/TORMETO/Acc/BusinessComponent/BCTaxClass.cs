/*
 * Two pass-through calls for tax classes. SyncCache returns the count from DATaxClass.SyncCache,
 * and Find returns the rows that match a condition through DATaxClass.Select. Both open a data
 * session only if none is open and wrap the value in a result without setting an error status.
 */
using TORMETO.Acc.BusinessEntity;
using System.Collections.Generic;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [税区分] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCTaxClass : BusinessComponentBase
    {
        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DATaxClass().SyncCache();
            return result;
        }
    
        /// <summary>条件に合う税区分を返します。</summary>
        public virtual BusinessEntityResult<List<BETaxClass>> Find(BETaxClassCondition condition)
        {
            var result = new BusinessEntityResult<List<BETaxClass>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DATaxClass().Select(condition);
            return result;
        }

}
}
