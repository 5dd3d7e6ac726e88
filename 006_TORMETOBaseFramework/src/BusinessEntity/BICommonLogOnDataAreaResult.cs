using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BICommonLogOnDataAreaResult : BusinessResult
    {
        public string MaxDataVersion { get; set; }
        public string MinDataVersion { get; set; }
        public string Addins { get; set; }
        public string AreaUser { get; set; }
        public string AreaUserLaunchPerms { get; set; }
    }
}
