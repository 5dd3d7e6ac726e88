using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUser : BusinessEntityBase
    {
        public AccountUse AccountUse { get; set; }
        public string AddAppUser { get; set; }
        public ApplicationCertifyType AppCertify { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel AppUserLevel { get; set; }
        public SystemUserRole AppUserRole { get; set; }
        public string AppUsers { get; set; }
        public string ClearPassword { get; set; }
        public string ConvertToPasswordHash { get; set; }
        public DateTime CreateTime { get; set; }
        public BECommonAppSystemUser CurrentAppUser { get; set; }
        public string EqualsUserId { get; set; }
        public bool IsModifiedAdminFields { get; set; }
        public string Name { get; set; }
        public string NameCache { get; set; }
        public string OTPSecretKey { get; set; }
        public OnetimePasswordUse OTPUse { get; set; }
        public string Password { get; set; }
        public bool PasswordEnabled { get; set; }
        public DateTime PasswordUpdateTime { get; set; }
        public PasswordlessUse PasswordlessUse { get; set; }
        public string RSATokenUserId { get; set; }
        public string ReplaceDomainIfLocalUser { get; set; }
        public string Salt { get; set; }
        public string ShortName { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public SystemUserScope UserScope { get; set; }
    }
}
