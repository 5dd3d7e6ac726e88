/*
 * Adds Begin/End pairs to CPRem. Each Begin hands a lambda that calls the virtual synchronous
 * method to CPInProcess.BeginCall, so the asynchronous path still goes through Find or SyncCache
 * and their CPInProcess.Call with the same caller id.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPRem
    {
        public virtual IAsyncResult BeginFind(string callerId, BERemCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        public virtual BusinessEntityResult<List<BERem>> EndFind(IAsyncResult asyncResult)
        {
            // Pass the IAsyncResult from BeginFind. The type argument is the same result type that
            // Find returns.
            return CPInProcess.EndCall<BusinessEntityResult<List<BERem>>>(asyncResult);
        }

        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }
    }
}
