using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonPublicSystemInfo : BusinessEntityBase
    {
        public ApplicationCertifyType AppCertify { get; set; }
        public string CommonDataVersion { get; set; }
        public short PasswordAvailableDays { get; set; }
    }
}
