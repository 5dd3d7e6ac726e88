/*
 * Result whose Target is a list of API slips, initialized to an empty list in the constructor.
 */
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public class BEInputSlipResultListForApi : BusinessEntityResult<List<BEInputSlipForApi >>
    {
        public BEInputSlipResultListForApi()
        {
            this.Target = new List<BEInputSlipForApi>();
        }
    }
}
