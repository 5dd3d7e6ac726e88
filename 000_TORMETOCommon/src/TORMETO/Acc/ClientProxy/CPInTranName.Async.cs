/*
 * Adds a lock-aware Find overload to CPInTranName and an asynchronous BeginFind and EndFind pair
 * built on it. BeginFind runs that overload on a worker thread, so the callerId context is set
 * there. EndFind waits for the work and returns its list.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPInTranName
    {
        /// <summary>条件に合うものを読みます（withUpdlock: 更新のためにロックして読むか）。</summary>
        public virtual BusinessEntityResult<List<BEInTranName>> Find(string callerId, BEInTranNameCondition condition, bool withUpdlock)
        {
            return CPInProcess.Call(callerId, () => new BCInTranName().Find(condition, withUpdlock));
        }

        /// <summary>内部取引名を非同期に読みます（<paramref name="withUpdlock"/>: 更新のためにロックして読むか）。</summary>
        public virtual IAsyncResult BeginFind(string callerId, BEInTranNameCondition condition, bool withUpdlock, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition, withUpdlock), callback, state);
        }

        /// <summary>
        /// Blocks until the work started by BeginFind ends and rethrows any exception it raised.
        /// Pass only the IAsyncResult that BeginFind returned.
        /// </summary>
        public virtual BusinessEntityResult<List<BEInTranName>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEInTranName>>>(asyncResult);
        }
    }
}
