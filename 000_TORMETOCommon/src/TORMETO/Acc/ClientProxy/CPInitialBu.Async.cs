/*
 * Adds BeginFind and EndFind to CPInitialBu. BeginFind runs the synchronous Find on a worker
 * thread, and EndFind, given that IAsyncResult, waits and returns the list.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPInitialBu
    {
        public virtual IAsyncResult BeginFind(string callerId, BEInitialBuCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        public virtual BusinessEntityResult<List<BEInitialBu>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEInitialBu>>>(asyncResult);
        }
    }
}
