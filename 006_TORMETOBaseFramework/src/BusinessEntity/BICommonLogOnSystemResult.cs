using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BICommonLogOnSystemResult : BusinessResult
    {
        public string AvailableDataAreas { get; set; }
        public string ConflictedLogOnInfo { get; set; }
        public string DataAreaExist { get; set; }
        public string LogOnCookie { get; set; }
        public string LogOnInfo { get; set; }
        public string LogOnInitCookie { get; set; }
        public string NewPasswordRequired { get; set; }
        public string SystemAddins { get; set; }
        public string SystemInfo { get; set; }
        public string ValidPasswordSpan { get; set; }
    }
}
