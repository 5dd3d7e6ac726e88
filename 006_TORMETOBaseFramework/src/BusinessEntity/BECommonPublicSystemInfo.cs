/*
 * Holds the system settings that can be shown to any user: application identity and versions,
 * password and sign-in policies, and the edition's options and modules. SetFromEditionInfo copies
 * edition data in, and ContainsAppOption then tests the comma-separated option list.
 * GetInvalidMessage checks three string fields against column lengths, and Validate is true only
 * when it returns empty. BECommonSystemInfo extends this class with further settings.
 */
using TORMETO.BaseFramework.DataAccess;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonPublicSystemInfo : BusinessEntityBase, IBusinessEntityBase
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
        /// <summary>パスワードの有効期限がこの期間内になったら、新しいパスワードを求めます。</summary>
        public static readonly TimeSpan PasswordChangingSpan = TimeSpan.FromDays(14);
        public PasswordComplexTypes PasswordComplexTypes { get; set; }
        public short PasswordMinimumLength { get; set; }
        public PasswordStrengthType PasswordStrength { get; set; }
        public PasswordlessAuthEnabled PasswordlessAuthEnabled { get; set; }
        public PasswordlessAuthRequired PasswordlessAuthRequired { get; set; }
        public StorageUsageScope StorageUsageScope { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        /// <summary>エディションのオプション（カンマ区切り）。</summary>
        public string AppOptions { get; set; }

        /// <summary>エディションのモジュール。</summary>
        public List<BECommonModuleInfo> AppModules { get; set; } = new List<BECommonModuleInfo>();

        /// <summary>エディションのオプションを持つとき true。</summary>
        public bool ContainsAppOption(string option)
        {
            // A null AppOptions is treated as empty. Each entry is trimmed and compared ignoring
            // case, so "A, b" contains "B". A null option never matches. An empty option matches
            // when AppOptions is empty or has an empty entry, as in "A,,B".
            return (this.AppOptions ?? string.Empty).Split(',').Any(x => string.Equals(x.Trim(), option, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>エディション情報の製品別名と表示名で上書きします。</summary>
        public void SetFromEditionInfo(BECommonEditionInfo beEdition)
        {
            // Alias and name are kept when the edition leaves them empty, but options and modules
            // are always overwritten, even with null. beEdition itself must not be null.
            if (!string.IsNullOrEmpty(beEdition.AppAlias)) this.AppAlias = beEdition.AppAlias;
            if (!string.IsNullOrEmpty(beEdition.AppName)) this.AppName = beEdition.AppName;
            this.AppOptions = beEdition.Options;
            this.AppModules = beEdition.Modules;
        }

        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The order of checks decides which message comes back when several fields are too
            // long: AppAlias first, then AppId, then AppName.
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.AppName != null && 128 < this.AppName.Length) return "AppName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
