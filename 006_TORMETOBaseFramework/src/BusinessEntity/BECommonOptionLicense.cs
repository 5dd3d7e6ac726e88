using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonOptionLicense : BusinessEntityBase
    {
        public int CalculateCalCount { get; set; }
        public int Index { get; set; }
        public string License { get; set; }
        public short Status { get; set; }
    }
}
