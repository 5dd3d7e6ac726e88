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
            result.BusinessValue = new DABu().SyncCache();
            return result;
        }
    }
}
