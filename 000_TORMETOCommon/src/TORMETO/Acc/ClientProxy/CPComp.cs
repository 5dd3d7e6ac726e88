/*
 * Gives client code in-process access to company information. SyncCache refreshes the local cache
 * through BCComp, and GetCache reads company data from it. BeginSyncCache and EndSyncCache run the
 * refresh on a worker thread.
 */
using System;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [会社情報] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPComp
    {
        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCComp().SyncCache());
        }

        /// <summary>ローカル キャッシュの同期を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            // Runs the synchronous SyncCache on a worker thread, so its context set-up and release
            // happen on that thread rather than the caller's.
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        /// <summary>ローカル キャッシュの同期の結果を返します。</summary>
        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            // Waits for the SyncCache started by BeginSyncCache, then returns its int result or
            // rethrows its exception.
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }

        /// <summary>ローカル キャッシュから会社情報を取得します。</summary>
        public virtual BusinessEntityResult<BEComp> GetCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCComp().GetCache());
        }
    }
}
