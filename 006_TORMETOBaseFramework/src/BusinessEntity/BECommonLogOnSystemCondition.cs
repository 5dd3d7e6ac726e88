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
    }
}
