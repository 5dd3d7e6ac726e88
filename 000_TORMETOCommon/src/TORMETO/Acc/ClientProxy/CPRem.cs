/*
 * Forwards [摘要] lookups and cache sync to a new BCRem on every call. Each call runs inside
 * CPInProcess.Call with the caller id. The Async partial of CPRem reuses these two methods rather
 * than calling the component itself.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [摘要] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPRem
    {
        /// <summary>条件に合う摘要を返します。</summary>
        public virtual BusinessEntityResult<List<BERem>> Find(string callerId, BERemCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCRem().Find(condition));
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCRem().SyncCache());
        }
    }
}
