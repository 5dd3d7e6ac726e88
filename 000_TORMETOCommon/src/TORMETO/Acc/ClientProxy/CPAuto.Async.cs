/*
 * Begin/End pairs for Find and SyncCache. Each Begin gives CPInProcess.BeginCall a lambda over the
 * virtual synchronous method on this. Each End asks CPInProcess.EndCall for that method's result
 * type.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPAuto
    {
        public virtual IAsyncResult BeginFind(string callerId, BEAutoCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        public virtual BusinessEntityResult<List<BEAuto>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEAuto>>>(asyncResult);
        }

        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            // The type argument must be BusinessIntResult to match SyncCache, so pass the
            // IAsyncResult from BeginSyncCache, not the one from BeginFind.
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }
    }
}
