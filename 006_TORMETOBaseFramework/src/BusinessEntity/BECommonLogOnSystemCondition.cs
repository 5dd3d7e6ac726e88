using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonLogOnSystemCondition : BusinessEntityBase
    {
        public ApplicationCertifyType? AppCertify { get; set; }
        public string CertCookie { get; set; }
        public string ChallangeCode { get; set; }
        public string Password { get; set; }
        public bool Passwordless { get; set; }
        public string SignatureCode { get; set; }
        public string UserId { get; set; }
        public string WebAppUri { get; set; }
        public string AppAlias { get; set; }
        public int AppId { get; set; }
        public string BypassOTP { get; set; }
        public LogOnClientType ClientType { get; set; }
        public string ComputerName { get; set; }
        public bool IsInteractive { get; set; }
        public string OnetimePassword { get; set; }
        public int ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string Sessionless { get; set; }
        public int TrialCount { get; set; }
        public string WebAppClient { get; set; }
        public string WebAppName { get; set; }
    }
}
