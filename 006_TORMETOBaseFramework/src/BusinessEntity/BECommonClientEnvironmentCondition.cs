using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonClientEnvironmentCondition : BusinessEntityBase
    {
        public string ComputerName { get; set; }
        public string Module { get; set; }
        public string UserId { get; set; }
    }
}
