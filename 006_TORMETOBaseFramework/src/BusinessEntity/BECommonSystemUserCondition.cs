using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserCondition : BusinessEntityBase
    {
        public AccountUse AccountUse { get; set; }
        public ApplicationCertifyType AppCertify { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel AppUserLevel { get; set; }
        public bool AppUserRequired { get; set; }
        public string CompatibleVersion { get; set; }
        public bool IgnoreBuiltinUsers { get; set; }
        public bool IgnoreIntegrationUsers { get; set; }
        public string Match { get; set; }
        public string UserId { get; set; }
    }
}
