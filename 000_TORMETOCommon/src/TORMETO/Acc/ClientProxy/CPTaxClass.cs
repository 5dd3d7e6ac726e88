/*
 * Tax-class proxy. SyncCache and Find each delegate to a new BCTaxClass through CPInProcess.Call
 * with the caller id. The Begin/EndSyncCache pair lives in this file, while the Find pair lives in
 * the Async partial.
 */
using TORMETO.Acc.BusinessEntity;
using System.Collections.Generic;
using System;
using TORMETO.Acc.BusinessComponent;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [税区分] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPTaxClass
    {
        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCTaxClass().SyncCache());
        }

        /// <summary>ローカル キャッシュの同期を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            // BeginSyncCache wraps this.SyncCache. A derived override of SyncCache is therefore
            // also what runs on the asynchronous path.
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        /// <summary>ローカル キャッシュの同期の結果を返します。</summary>
        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            // Give this the IAsyncResult from BeginSyncCache; the type argument matches
            // SyncCache's return type.
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }
    
        /// <summary>条件に合う税区分を取得します。</summary>
        public virtual BusinessEntityResult<List<BETaxClass>> Find(string callerId, BETaxClassCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCTaxClass().Find(condition));
        }

}
}
