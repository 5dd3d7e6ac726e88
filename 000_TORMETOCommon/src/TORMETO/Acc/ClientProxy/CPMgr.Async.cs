/*
 * Adds the asynchronous form of CPMgr.SyncCache. BeginSyncCache runs this.SyncCache through
 * CPInProcess.BeginCall with the callback and state, and EndSyncCache reads its BusinessIntResult
 * back through CPInProcess.EndCall.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPMgr
    {
        /// <summary>ローカル キャッシュの同期を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        /// <summary>ローカル キャッシュの同期の結果を返します（終わるまで待ちます）。</summary>
        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }
    }
}
