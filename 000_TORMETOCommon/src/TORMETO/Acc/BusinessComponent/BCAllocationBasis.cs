using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [配賦基準] のビジネス コンポーネントです。
    /// </summary>
    public class BCAllocationBasis : BusinessComponentBase
    {
        /// <summary>条件に合う配賦基準を返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationBasis>> Find(BEAllocationBasisCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAllocationBasis>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAAllocationBasis().SelectWrapper(condition);
            return result;
        }
    }
}
