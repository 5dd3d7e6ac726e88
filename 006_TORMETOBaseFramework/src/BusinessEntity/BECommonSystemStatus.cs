using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemStatus : BusinessEntityBase
    {
        public string DefaultDataPathRequired { get; set; }
        public string SystemAdminOnlyTarget { get; set; }
    }
}
