using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [配賦パターン] のビジネス コンポーネントです。
    /// </summary>
    public class BCAllocationPattern : BusinessComponentBase
    {
        /// <summary>条件に合う配賦パターンを返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationPattern>> Find(BEAllocationPatternCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAllocationPattern>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAAllocationPattern().SelectWrapper(condition);
            return result;
        }
    }
}
