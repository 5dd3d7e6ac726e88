using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦パターン] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPAllocationPattern
    {
        /// <summary>条件に合う配賦パターンを返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationPattern>> Find(string callerId, BEAllocationPatternCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().Find(condition));
        }
    }
}
