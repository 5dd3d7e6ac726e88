/*
 * Reads slip error messages and syncs their local cache through a new BCJournalErrorMessage per
 * call, wrapped in CPInProcess.Call with the caller id. Each Begin method hands this class's
 * matching synchronous method, plus the callback and state, to CPInProcess.BeginCall. Each End
 * method asks CPInProcess.EndCall for that method's return type, so Find pairs with
 * BeginFind/EndFind and SyncCache with BeginSyncCache/EndSyncCache. The class declares no fields.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [伝票エラーメッセージ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPJournalErrorMessage
    {
        /// <summary>条件に合う伝票エラーメッセージを取得します。</summary>
        public virtual BusinessEntityResult<List<BEJournalErrorMessage>> Find(string callerId, BEJournalErrorMessageCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCJournalErrorMessage().Find(condition));
        }

        /// <summary>伝票エラーメッセージの取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginFind(string callerId, BEJournalErrorMessageCondition condition, AsyncCallback callback, object state)
        {
            // callerId and condition are captured by the lambda and read when the delegate runs,
            // not when BeginFind returns.
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        /// <summary>伝票エラーメッセージの取得の結果を返します。</summary>
        public virtual BusinessEntityResult<List<BEJournalErrorMessage>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEJournalErrorMessage>>>(asyncResult);
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            // SyncCache takes no condition. Its integer-carrying result is whatever
            // CPInProcess.Call returns for BCJournalErrorMessage.SyncCache.
            return CPInProcess.Call(callerId, () => new BCJournalErrorMessage().SyncCache());
        }

        /// <summary>ローカル キャッシュの同期を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        /// <summary>ローカル キャッシュの同期の結果を返します。</summary>
        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            // EndCall is given BusinessIntResult, SyncCache's return type, and expects the
            // IAsyncResult that BeginSyncCache returned.
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }
    }
}
