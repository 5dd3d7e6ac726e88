/*
 * Adds the Begin/End pair for Find. BeginFind gives CPInProcess.BeginCall a lambda over the
 * synchronous Find, and EndFind asks CPInProcess.EndCall for the same result type that Find
 * returns.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPAllocationBasis
    {
        public virtual IAsyncResult BeginFind(string callerId, BEAllocationBasisCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        public virtual BusinessEntityResult<List<BEAllocationBasis>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEAllocationBasis>>>(asyncResult);
        }
    }
}
