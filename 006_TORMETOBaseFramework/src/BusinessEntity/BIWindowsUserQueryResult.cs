using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIWindowsUserQueryResult : BusinessResult
    {
        public string BusinessValue { get; set; }
        public string User { get; set; }
        public string WindowsDomains { get; set; }
        public string WindowsUsers { get; set; }
    }
}
