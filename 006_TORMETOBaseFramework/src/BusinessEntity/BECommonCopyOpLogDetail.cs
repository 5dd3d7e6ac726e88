using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonCopyOpLogDetail : BusinessEntityBase
    {
        public string ItemName { get; set; }
        public string SourceValue { get; set; }
        public string TargetValue { get; set; }
        public string Tag { get; set; }
    }
}
