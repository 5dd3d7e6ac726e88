/*
 * Wraps a list of per-approval results in one result, with Target set to an empty list on
 * construction.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    public class BEApprovalResultList : TORMETO.BaseFramework.BusinessEntityResult<List<TORMETO.BaseFramework.BusinessEntityResult<BEApproval>>>
    {        
        public BEApprovalResultList()
        {
            this.Target = new List<TORMETO.BaseFramework.BusinessEntityResult<BEApproval>>();            
        }
    }
}
