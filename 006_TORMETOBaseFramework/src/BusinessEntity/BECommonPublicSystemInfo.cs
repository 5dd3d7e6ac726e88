using TORMETO.BaseFramework.DataAccess;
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
        public string AppAlias { get; set; }
        public string AppDataVersion { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string AppProgramVersion { get; set; }
        public ProgramVersionUpdateAuthority AppProgramVersionUpdateAuthority { get; set; }
        public AreaUserCreateLimit AreaUserCreateLimit { get; set; }
        public ClientUpdateManageStatus ClientUpdateManageStatus { get; set; }
        public short LockoutCount { get; set; }
        public LogOnUserInputType LogOnStyle { get; set; }
        public MailServiceUseStatus MailServiceUseStatus { get; set; }
        public MultiFactorAuthService MultiFactorAuth { get; set; }
        public OneTimePasswordRequired OneTimePasswordRequired { get; set; }
        public string PasswordChangingSpan { get; set; }
        public PasswordComplexTypes PasswordComplexTypes { get; set; }
        public short PasswordMinimumLength { get; set; }
        public PasswordStrengthType PasswordStrength { get; set; }
        public PasswordlessAuthEnabled PasswordlessAuthEnabled { get; set; }
        public PasswordlessAuthRequired PasswordlessAuthRequired { get; set; }
        public StorageUsageScope StorageUsageScope { get; set; }
    }
}
