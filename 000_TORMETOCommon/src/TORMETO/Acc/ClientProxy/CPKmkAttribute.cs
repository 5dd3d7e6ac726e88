/*
 * Finds account subject attributes and syncs their local cache through a new BCKmkAttribute per
 * call inside CPInProcess.Call. Only SyncCache has an asynchronous pair. BeginSyncCache runs
 * this.SyncCache through CPInProcess.BeginCall with the callback and state, and EndSyncCache reads
 * the result back.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessComponent;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [科目属性] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPKmkAttribute
    {
        /// <summary>条件に合う科目属性を返します。</summary>
        public virtual BusinessEntityResult<List<BEKmkAttribute>> Find(string callerId, BEKmkAttributeCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCKmkAttribute().Find(condition));
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCKmkAttribute().SyncCache());
        }

        /// <summary>ローカル キャッシュの同期を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        /// <summary>ローカル キャッシュの同期の結果を返します。</summary>
        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            // EndCall is given BusinessIntResult, SyncCache's return type, and the IAsyncResult to
            // pass is the one BeginSyncCache returned.
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }
    }
}
