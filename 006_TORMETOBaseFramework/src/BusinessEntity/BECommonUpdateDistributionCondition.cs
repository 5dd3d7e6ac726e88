using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUpdateDistributionCondition : BusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public string InstallMode { get; set; }
        public List<string> Module { get; set; }
        public short? UpdateProgramType { get; set; }
    }
}
