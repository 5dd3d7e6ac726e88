using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BICommonLogOnUserCertResult : BusinessResult
    {
        public bool BusinessValue { get; set; }
        public string NewPasswordRequired { get; set; }
        public short Status { get; set; }
        public string SystemInfo { get; set; }
        public string SystemUser { get; set; }
        public string ValidPasswordSpan { get; set; }
    }
}
