using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemInit : BusinessEntityBase
    {
        public string CallerId { get; set; }
        public string MenuConfigFile { get; set; }
        public string ProgramLockConfigFile { get; set; }
        public string SystemInfo { get; set; }
    }
}
