using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAppSystemUser : BusinessEntityBase
    {
        public AccountUse AccountUse { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel AppUserLevel { get; set; }
        public OnetimePasswordUse AuthenticatorOTPUse { get; set; }
        public OnetimePasswordUse OTPUse { get; set; }
        public PasswordlessUse PasswordlessUse { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public SystemUserRole UserRole { get; set; }
    }
}
