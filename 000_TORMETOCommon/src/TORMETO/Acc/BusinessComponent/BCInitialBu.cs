using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [入力初期部門] のビジネス コンポーネントです。
    /// </summary>
    public class BCInitialBu : BusinessComponentBase
    {
        /// <summary>条件に合う入力初期部門を返します。</summary>
        public virtual BusinessEntityResult<List<BEInitialBu>> Find(BEInitialBuCondition condition)
        {
            var result = new BusinessEntityResult<List<BEInitialBu>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAInitialBu().Select(condition);
            return result;
        }
    }
}
