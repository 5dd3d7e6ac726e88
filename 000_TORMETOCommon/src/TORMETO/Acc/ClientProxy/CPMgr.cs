/*
 * Finds business management categories and syncs their local cache through a new BCMgr per call
 * inside CPInProcess.Call with the caller id. The BeginFind and EndFind here wrap Find, and the
 * SyncCache pair is in CPMgr.Async.cs. Every Begin delegate calls this class's synchronous method,
 * so a background call takes the same path, with the same caller id, as a direct one.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [業務管理区分] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPMgr
    {
        /// <summary>条件に合う業務管理区分を取得します。</summary>
        public virtual BusinessEntityResult<List<BEMgr>> Find(string callerId, BEMgrCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCMgr().Find(condition));
        }

        /// <summary>業務管理区分の取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginFind(string callerId, BEMgrCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        /// <summary>業務管理区分の取得の結果を返します。</summary>
        public virtual BusinessEntityResult<List<BEMgr>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEMgr>>>(asyncResult);
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCMgr().SyncCache());
        }
    }
}
