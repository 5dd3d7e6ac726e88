using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDbConnection : BusinessEntityBase
    {
        public SetupCertificationMode CertificationMode { get; set; }
        public short DbCertify { get; set; }
        public string IgnorePasswordPolicy { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string ServerName { get; set; }
    }
}
