using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaAddin : BusinessEntityBase
    {
        public string AddinId { get; set; }
        public string DataAreaName { get; set; }
        public string DataVersion { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
