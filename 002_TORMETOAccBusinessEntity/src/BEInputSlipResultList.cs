/*
 * Result whose Target is a list of per-slip results, starting empty so entries can be appended
 * directly.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public class BEInputSlipResultList : BusinessEntityResult<List<BusinessEntityResult<BEInputSlip>>>
    {
        public BEInputSlipResultList()
        {
            this.Target = new List<BusinessEntityResult<BEInputSlip>>();
        }
    }
}
