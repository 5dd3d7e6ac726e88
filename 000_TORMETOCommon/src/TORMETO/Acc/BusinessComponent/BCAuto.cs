using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [定型仕訳] のビジネス コンポーネントです。
    /// </summary>
    public class BCAuto : BusinessComponentBase
    {
        /// <summary>条件に合う定型仕訳を返します。</summary>
        public virtual BusinessEntityResult<List<BEAuto>> Find(BEAutoCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAuto>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAAuto().SelectWrapper(condition);
            return result;
        }
    }
}
