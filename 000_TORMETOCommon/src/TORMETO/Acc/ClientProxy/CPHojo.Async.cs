/*
 * Adds asynchronous pairs to CPHojo for Find, SyncCache and FindSimple. Each Begin method runs the
 * matching synchronous method of this class on a worker thread through CPInProcess.BeginCall. The
 * matching End method waits for that work and returns its result. The IAsyncResult from a Begin
 * call must go to the End method of the same pair.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPHojo
    {
        /// <summary>補助科目の取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginFind(string callerId, BEHojoCondition condition, AsyncCallback callback, object state)
        {
            // Because this.Find is called, the callerId context is set on the worker thread, and a
            // subclass override of Find is used as well.
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        /// <summary>補助科目の取得の結果を返します（終わるまで待ちます）。</summary>
        public virtual BusinessEntityResult<List<BEHojo>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEHojo>>>(asyncResult);
        }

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

        public virtual IAsyncResult BeginFindSimple(string callerId, BEHojoCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.FindSimple(callerId, condition), callback, state);
        }

        /// <summary>
        /// An IAsyncResult from BeginFind or BeginSyncCache fails the cast here, since its delegate
        /// returns a different type.
        /// </summary>
        public virtual BusinessEntityResult<List<BEHojoSimple>> EndFindSimple(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEHojoSimple>>>(asyncResult);
        }
    }
}
