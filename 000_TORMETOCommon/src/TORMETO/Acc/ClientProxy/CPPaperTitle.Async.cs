/*
 * Holds CPPaperTitle's SyncCache, which runs a new BCPaperTitle inside CPInProcess.Call, along
 * with Begin/End pairs for SyncCache and for Get. Each Begin method hands this class's synchronous
 * method, with the callback and state, to CPInProcess.BeginCall. Each End method asks
 * CPInProcess.EndCall for that method's return type, so EndGet expects an IAsyncResult from
 * BeginGet.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPPaperTitle
    {
        /// <summary>帳票タイトルのローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCPaperTitle().SyncCache());
        }

        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }

        public virtual IAsyncResult BeginGet(string callerId, string programId, bool withUpdlock, AsyncCallback callback, object state)
        {
            // callerId, programId and withUpdlock are captured by the lambda and passed to Get
            // unchanged when the delegate runs.
            return CPInProcess.BeginCall(() => this.Get(callerId, programId, withUpdlock), callback, state);
        }

        public virtual BusinessEntityResult<List<BEPaperTitle>> EndGet(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEPaperTitle>>>(asyncResult);
        }
    }
}
