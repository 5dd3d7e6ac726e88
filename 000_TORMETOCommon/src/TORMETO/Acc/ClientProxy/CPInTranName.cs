/*
 * Looks up internal-transaction names through a new BCInTranName inside CPInProcess.Call. This
 * overload calls the component's Find with the condition only, leaving out the withUpdlock flag.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [内部取引名称] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPInTranName
    {
        /// <summary>条件に合う内部取引名称を返します。</summary>
        public virtual BusinessEntityResult<List<BEInTranName>> Find(string callerId, BEInTranNameCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCInTranName().Find(condition));
        }
    }
}
