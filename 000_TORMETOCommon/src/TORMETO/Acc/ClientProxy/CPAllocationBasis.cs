using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦基準] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPAllocationBasis
    {
        /// <summary>条件に合う配賦基準を返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationBasis>> Find(string callerId, BEAllocationBasisCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationBasis().Find(condition));
        }
    }
}
