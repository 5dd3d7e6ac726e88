/*
 * Finds account subjects and syncs their local cache by running a new BCKmk per call inside
 * CPInProcess.Call with the caller id. CPKmk.Async.cs wraps both methods in Begin/End pairs.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [勘定科目] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPKmk
    {
        /// <summary>条件に合う勘定科目を返します。</summary>
        public virtual BusinessEntityResult<List<BEKmk>> Find(string callerId, BEKmkCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCKmk().Find(condition));
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCKmk().SyncCache());
        }
    }
}
