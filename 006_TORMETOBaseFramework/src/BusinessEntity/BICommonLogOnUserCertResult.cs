/*
 * Result of checking a user's credentials. It holds a bool outcome in BusinessValue, plus the
 * system user, the system info and the password state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BICommonLogOnUserCertResult : BusinessResult
    {
        public bool BusinessValue { get; set; }
        public bool NewPasswordRequired { get; set; }
        public BECommonSystemInfo SystemInfo { get; set; }
        public BECommonSystemUser SystemUser { get; set; }
        public System.TimeSpan ValidPasswordSpan { get; set; }
    }
}
