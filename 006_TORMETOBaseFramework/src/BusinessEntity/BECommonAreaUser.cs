/*
 * Describes a user within a data area, keeping copies of the name, short name, sign-in type,
 * level, role and account-use setting taken from a system user. FromSystemUser builds one from a
 * system user, and FromBuiltinUser does the same and then marks it as area admin. The static
 * Validate methods each check a single value through EntityValidator inside ValidateItemHelper and
 * pass throwOnError and tag through. GetInvalidMessage checks string lengths against its own
 * literal limits.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データ領域の利用者(各アプリケーションの領域ユーザーの共通部分)
    /// </summary>
    [Serializable]
    public class BECommonAreaUser : BusinessEntityBase, IBusinessEntityBase, IMasterIntId, IEntityUpdateTime, IMasterCode
    {
        /// <summary>領域ユーザーのコードはユーザーID です（修正で変えられません）。</summary>
        string IMasterCode.Code { get { return this.UserId; } }

        /// <summary>ID の項目名</summary>
        public const string IdCaption = "ID";
        /// <summary>ユーザーID の項目名</summary>
        public const string UserIdCaption = "ユーザーID";
        /// <summary>ユーザーID の最大文字数</summary>
        public const int UserIdLength = 64;
        /// <summary>認証方法 の項目名</summary>
        public const string AppCertifyCacheCaption = "認証方法";
        /// <summary>氏名 の項目名</summary>
        public const string NameCacheCaption = "氏名";
        /// <summary>氏名 の最大文字数</summary>
        public const int NameCacheLength = 64;
        /// <summary>略称 の項目名</summary>
        public const string ShortNameCacheCaption = "略称";
        /// <summary>略称 の最大文字数</summary>
        public const int ShortNameCacheLength = 16;
        /// <summary>プログラム権限レベル の項目名</summary>
        public const string ProgramLevelCaption = "プログラム権限";
        /// <summary>状態 の項目名</summary>
        public const string StatusCaption = "状態";

        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>ユーザーID</summary>
        [ToStringParameter]
        public string UserId { get; set; } = string.Empty;

        /// <summary>認証方法(システム利用者の写し)</summary>
        public ApplicationCertifyType AppCertifyCache { get; set; }

        /// <summary>権限レベル(システム利用者の写し)</summary>
        public SystemUserLevel AppUserLevelCache { get; set; }

        /// <summary>氏名(システム利用者の写し)</summary>
        public string NameCache { get; set; } = string.Empty;

        /// <summary>略称(システム利用者の写し)</summary>
        public string ShortNameCache { get; set; } = string.Empty;

        /// <summary>プログラム権限レベル</summary>
        public short ProgramLevel { get; set; }

        /// <summary>状態</summary>
        public AreaUserStatus Status { get; set; }

        /// <summary>更新日時</summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>アカウントの使用可否(システム利用者の写し)</summary>
        public AccountUse AccountUseCache { get; set; }

        /// <summary>役割(システム利用者の写し)</summary>
        public SystemUserRole UserRoleCache { get; set; }

        /// <summary>権限レベル</summary>
        public short AppUserLevel { get; set; }

        /// <summary>データ領域の管理者かどうか（領域責任者は処理レベル 0）</summary>
        public bool IsAreaAdmin
        {
            // Area admin means exactly ProgramLevel 0, so any other level, e.g. 3, reads as not
            // admin.
            get { return ProgramLevel == 0; }
            // Setting false changes nothing; to drop admin status a caller must give ProgramLevel
            // a non-zero value directly.
            set { if (value) { ProgramLevel = 0; } }
        }

        /// <summary>IDを検証します。</summary>
        /// <summary>システムユーザーから領域ユーザーを作ります（名前などのキャッシュを写し、有効にします）。</summary>
        public static BECommonAreaUser FromSystemUser(BECommonSystemUser beSystemUser)
        {
            // A null beSystemUser throws NullReferenceException at the first member read. Null
            // Name and ShortName become empty strings, matching the properties' defaults. Id,
            // UpdateTime, ProgramLevel and the short AppUserLevel keep their defaults, and Status
            // starts as Enabled. AppUserLevelCache takes the system user's AppUserLevel, not the
            // short AppUserLevel property.
            return new BECommonAreaUser
            {
                UserId = beSystemUser.UserId,
                NameCache = beSystemUser.Name ?? string.Empty,
                ShortNameCache = beSystemUser.ShortName ?? string.Empty,
                AppCertifyCache = beSystemUser.AppCertify,
                AppUserLevelCache = beSystemUser.AppUserLevel,
                AccountUseCache = beSystemUser.AccountUse,
                UserRoleCache = beSystemUser.AppUserRole,
                Status = AreaUserStatus.Enabled,
            };
        }

        /// <summary>組み込みユーザーの領域ユーザーを作ります。組み込みユーザーは領域管理者です。</summary>
        public static BECommonAreaUser FromBuiltinUser(BECommonSystemUser beSystemUser)
        {
            BECommonAreaUser beAreaUser = FromSystemUser(beSystemUser);
            // Goes through the IsAreaAdmin setter, which sets ProgramLevel to 0.
            beAreaUser.IsAreaAdmin = true;
            return beAreaUser;
        }

        /// <summary>
        /// Passes id, 0 and the ID caption to EntityValidator.CheckGreater inside
        /// ValidateItemHelper, with throwOnError and tag passed through unchanged.
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(id, 0, IdCaption, tag));
        }

        /// <summary>ユーザーIDを検証します。</summary>
        public static bool ValidateUserId(string userId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Uses CheckEmpty here, where the name fields use CheckNull; the length limit is
                // UserIdLength, 64 characters.
                EntityValidator.CheckEmpty(userId, UserIdCaption, tag);
                EntityValidator.CheckLength(userId, UserIdLength, UserIdCaption, tag);
            });
        }

        /// <summary>氏名を検証します。</summary>
        public static bool ValidateNameCache(string nameCache, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The length limit is NameCacheLength, 64 characters, the same as UserIdLength.
                EntityValidator.CheckNull(nameCache, NameCacheCaption, tag);
                EntityValidator.CheckLength(nameCache, NameCacheLength, NameCacheCaption, tag);
            });
        }

        /// <summary>略称を検証します。</summary>
        public static bool ValidateShortNameCache(string shortNameCache, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The length limit here is ShortNameCacheLength, 16 characters.
                EntityValidator.CheckNull(shortNameCache, ShortNameCacheCaption, tag);
                EntityValidator.CheckLength(shortNameCache, ShortNameCacheLength, ShortNameCacheCaption, tag);
            });
        }

        /// <summary>プログラム権限レベルを検証します(0 は未設定)。</summary>
        public static bool ValidateProgramLevel(int programLevel, bool throwOnError, object tag)
        {
            // Passes -1 as the bound, where ValidateId passes 0.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(programLevel, -1, ProgramLevelCaption, tag));
        }

        /// <summary>認証方法を検証します。</summary>
        public static bool ValidateAppCertifyCache(ApplicationCertifyType appCertify, bool throwOnError, object tag)
        {
            // Like ValidateStatus, checks the value against its enum type through
            // EntityValidator.CheckEnum.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(appCertify, typeof(ApplicationCertifyType), AppCertifyCacheCaption, tag));
        }

        /// <summary>状態を検証します。</summary>
        public static bool ValidateStatus(AreaUserStatus status, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(status, typeof(AreaUserStatus), StatusCaption, tag));
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Limits here are literals of 90, 50 and 6 characters. Null passes, and the first
            // field over its limit decides the message, e.g. a 7-character ShortNameCache returns
            // its message only when UserId and NameCache fit.
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            if (this.NameCache != null && 50 < this.NameCache.Length) return "NameCache は 50 文字以内で指定してください。";
            if (this.ShortNameCache != null && 6 < this.ShortNameCache.Length) return "ShortNameCache は 6 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
