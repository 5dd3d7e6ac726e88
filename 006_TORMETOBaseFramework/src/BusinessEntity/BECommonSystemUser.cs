/*
 * Represents a system user shared across applications, with one record per application in
 * AppUsers, and offers password hashing, user ID matching and built-in user lookup. AppId selects
 * which record the per-application properties use. Reading or writing AppUserLevel, AccountUse or
 * AppUserRole creates that record if it is missing, so AppId and UserId should be set first.
 * Passwords become salted hashes through StringTool, using a random salt or one derived from the
 * user ID. Built-in user checks read the server configuration on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システムユーザー（全アプリケーション共通の利用者）と、アプリケーションごとの利用者情報（<see cref="AppUsers"/>）です。
    /// AppId のアプリケーションの利用者情報が <see cref="CurrentAppUser"/> で、AppUserLevel・AccountUse・AppUserRole はその値です。
    /// </summary>
    [Serializable]
    public class BECommonSystemUser : BusinessEntityBase, IMasterStringId, IBusinessEntityBase, IEntityUpdateTime
    {
        public BECommonSystemUser()
        {
            // The list is created here so FindAppUser and AddAppUser can use it without a null
            // check. Setting AppUsers to null would make them throw.
            this.AppUsers = new List<BECommonAppSystemUser>();
        }

        /// <summary>アプリケーション <paramref name="appId"/> の利用者として作ります。</summary>
        public BECommonSystemUser(string appId)
            : this()
        {
            // Only AppId is set and UserId is still null, so a record added now gets a null UserId
            // unless UserId is set first.
            this.AppId = appId;
        }

        /// <summary>
        /// Explicit implementation: the interface's Id is UserId, and it is visible only through an
        /// IMasterStringId reference.
        /// </summary>
        string IMasterStringId.Id { get { return this.UserId; } }

        public string AppId { get; set; }
        [ToStringParameter]
        public string UserId { get; set; }
        public string Name { get; set; }
        public string NameCache { get; set; }
        public string ShortName { get; set; }
        public ApplicationCertifyType AppCertify { get; set; }
        public byte[] Salt { get; set; }
        public string Password { get; set; }
        public DateTime PasswordUpdateTime { get; set; }
        public bool PasswordEnabled { get; set; }
        public SystemUserScope UserScope { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public string RSATokenUserId { get; set; }
        public string OTPSecretKey { get; set; } = string.Empty;
        public OnetimePasswordUse OTPUse { get; set; }
        public PasswordlessUse PasswordlessUse { get; set; }

        /// <summary>アプリケーションごとの利用者情報。</summary>
        public List<BECommonAppSystemUser> AppUsers { get; set; }

        /// <summary>AppId のアプリケーションの利用者情報。なければ null。</summary>
        public BECommonAppSystemUser CurrentAppUser
        {
            // The record is looked up on each read, so changing AppId switches to another record
            // or to null.
            get { return FindAppUser(this.AppId); }
        }

        public SystemUserLevel AppUserLevel
        {
            // Even a read adds a default record when none exists for AppId, so reading this
            // property can change AppUsers.
            get { return CurrentAppUserOrNew().AppUserLevel; }
            set { CurrentAppUserOrNew().AppUserLevel = value; }
        }

        public AccountUse AccountUse
        {
            get { return CurrentAppUserOrNew().AccountUse; }
            set { CurrentAppUserOrNew().AccountUse = value; }
        }

        public SystemUserRole AppUserRole
        {
            get { return CurrentAppUserOrNew().UserRole; }
            set { CurrentAppUserOrNew().UserRole = value; }
        }

        private BECommonAppSystemUser CurrentAppUserOrNew()
        {
            // AddAppUser looks up the current record again and adds one only when it is still
            // missing, so it never adds a second record for the same AppId.
            return CurrentAppUser ?? AddAppUser();
        }

        /// <summary>アプリケーション <paramref name="appId"/> の利用者情報を返します。なければ null。</summary>
        public BECommonAppSystemUser FindAppUser(string appId)
        {
            // Compares ignoring case, so "APP1" finds a record stored as "app1", and the first
            // match wins if several exist. A null appId matches only a record whose AppId is null.
            return this.AppUsers.Find(x => string.Equals(x.AppId, appId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>アプリケーション <paramref name="appId"/> の利用者情報があるとき true。</summary>
        public bool ExistsAppUser(string appId)
        {
            return FindAppUser(appId) != null;
        }

        /// <summary>AppId のアプリケーションの利用者情報を加えて返します（既にあればそれを返します）。</summary>
        public BECommonAppSystemUser AddAppUser()
        {
            BECommonAppSystemUser appUser = CurrentAppUser;
            if (appUser == null)
            {
                // The new record keeps its own copies of AppId and UserId. Changing UserId
                // afterwards does not update it; ReplaceDomainIfLocalUser brings the two back in
                // line.
                appUser = new BECommonAppSystemUser { AppId = this.AppId, UserId = this.UserId };
                this.AppUsers.Add(appUser);
            }
            return appUser;
        }

        /// <summary>パスワードを消します（利用者へ返す前に呼びます）。</summary>
        public void ClearPassword()
        {
            // Sets null, which GetInvalidMessage accepts; Salt is left as it is.
            this.Password = null;
        }

        /// <summary>
        /// <paramref name="password"/> をソルト付きのハッシュにして Password に入れます。
        /// <paramref name="newSalt"/> が true なら新しいソルトを作ります。false なら今のソルト（なければ利用者 ID から作るソルト）を使います。
        /// </summary>
        public void ConvertToPasswordHash(string password, bool newSalt)
        {
            // A new salt is made when newSalt is true or when no salt is stored; otherwise the
            // stored salt is kept.
            if (newSalt || this.Salt == null || this.Salt.Length == 0)
            {
                // With newSalt false and no stored salt, the salt is derived from the user ID, so
                // UserId must be set before this call.
                this.Salt = newSalt ? CreateSalt() : CreateSaltByUserId(this.UserId);
            }
            // The salt goes to StringTool as a Base64 string, and Password is overwritten with the
            // result.
            this.Password = StringTool.ConvertToPasswordHash(password, Convert.ToBase64String(this.Salt));
        }

        private static byte[] CreateSalt()
        {
            // Sixteen bytes are filled from a cryptographic random generator, so separate calls
            // give independent salts.
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return salt;
        }

        /// <summary>利用者 ID から決まるソルト（利用者 ID の SHA-256 の先頭 16 バイト）。</summary>
        public static byte[] CreateSaltByUserId(string userId)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // The ID is upper-cased first, so "abc" and "ABC" share a salt, and null is
                // treated as empty. The 32-byte SHA-256 hash is cut to its first 16 bytes, the
                // same size as the random salt.
                return sha.ComputeHash(Encoding.UTF8.GetBytes((userId ?? string.Empty).ToUpperInvariant())).Take(16).ToArray();
            }
        }

        /// <summary>照合順序に合わせて利用者 ID が等しいかを返します。</summary>
        public bool EqualsUserId(string userId, DatabaseCollationType collation)
        {
            // The equality rules for each collation are left to StringTool.
            return StringTool.Equals(this.UserId, userId, collation);
        }

        /// <summary>照合順序に合わせて利用者 ID が等しいかを返します。</summary>
        public bool EqualsUserId(BECommonSystemUser user, DatabaseCollationType collation)
        {
            // A null user compares as not equal without reaching StringTool.
            return user != null && EqualsUserId(user.UserId, collation);
        }

        /// <summary>管理者だけが変えられる項目（認証方式・権限・使用区分・役割）が <paramref name="source"/> と違うとき true。</summary>
        public bool IsModifiedAdminFields(BECommonSystemUser source)
        {
            // The three per-application values are read through CurrentAppUserOrNew, so the
            // comparison may add a default record to either user when one is missing for its
            // AppId. source must not be null.
            return this.AppCertify != source.AppCertify
                || this.AppUserLevel != source.AppUserLevel
                || this.AccountUse != source.AccountUse
                || this.AppUserRole != source.AppUserRole
                || this.UserScope != source.UserScope;
        }

        /// <summary>領域ユーザーが写し持つ項目（氏名・略称・認証方式・権限・使用区分・役割）が <paramref name="source"/> と違うとき true。</summary>
        public bool IsModifiedAreaUserCacheFields(BECommonSystemUser source)
        {
            // A null source counts as modified. As above, reading the per-application values can
            // add records.
            return source == null
                || this.Name != source.Name
                || this.ShortName != source.ShortName
                || this.AppCertify != source.AppCertify
                || this.AppUserLevel != source.AppUserLevel
                || this.AccountUse != source.AccountUse
                || this.AppUserRole != source.AppUserRole;
        }

        /// <summary>"ローカルコンピューター名\利用者" の利用者 ID のコンピューター名を <paramref name="serverComputer"/> に置き換えます。</summary>
        public void ReplaceDomainIfLocalUser(string serverComputer)
        {
            // The stored UserId and the UserId of every per-application record are replaced
            // together, so they stay equal.
            this.UserId = ReplaceDomainIfLocalUser(this.UserId, serverComputer);
            this.AppUsers.ForEach(x => x.UserId = this.UserId);
        }

        /// <summary>
        /// "コンピューター名\利用者" の形でコンピューター名がこのコンピューター（または "."）なら、
        /// <paramref name="serverComputer"/>（null ならこのコンピューター名）に置き換えた利用者 ID を返します。
        /// </summary>
        public static string ReplaceDomainIfLocalUser(string userId, string serverComputer)
        {
            // Null or empty IDs are returned unchanged.
            if (string.IsNullOrEmpty(userId))
            {
                return userId;
            }
            int index = userId.IndexOf('\\');
            if (index <= 0)
            {
                return userId;
            }
            string domain = userId.Substring(0, index);
            if (domain == "." || string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                return (serverComputer ?? Environment.MachineName) + userId.Substring(index);
            }
            return userId;
        }

        /// <summary>組み込みユーザー（設定ファイルの BuiltInDatabaseLogin）の利用者 ID。</summary>
        public static IEnumerable<string> FindBuiltinUserIds()
        {
            // The server configuration is read on every call. The result holds at most one ID and
            // is empty when BuiltInDatabaseLogin is not set.
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
            {
                string login = reader.BuiltInDatabaseLogin;
                return string.IsNullOrEmpty(login) ? new string[0] : new[] { login };
            }
        }

        /// <summary>利用者 ID が組み込みユーザーのとき true。</summary>
        public static bool IsBuiltinUserId(string userId)
        {
            // Empty IDs are rejected before the configuration is read, and the match ignores case.
            return !string.IsNullOrEmpty(userId)
                && FindBuiltinUserIds().Any(x => string.Equals(x, userId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>組み込みユーザーの利用者 ID とパスワードが設定ファイルと一致するとき true。</summary>
        public static bool ExistBuiltinUser(string userId, string password)
        {
            // IsBuiltinUserId reads the configuration once, and the password check below reads it
            // again.
            if (!IsBuiltinUserId(userId))
            {
                return false;
            }
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
            {
                // The password comparison is exact and case-sensitive, with null on either side
                // treated as an empty string.
                return string.Equals(reader.BuiltInDatabasePassword ?? string.Empty, password ?? string.Empty, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// 組み込みユーザーを、アプリケーション <paramref name="appId"/> のシステム管理者として返します。
        /// Password は設定ファイルのパスワード（平文）です。組み込みユーザーでなければ null。
        /// </summary>
        public static BECommonSystemUser LoadBuiltin(string appId, string userId)
        {
            if (!IsBuiltinUserId(userId))
            {
                return null;
            }
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
            {
                // Name and ShortName are both the user ID. GetInvalidMessage limits ShortName to 6
                // characters, so an ID longer than that makes Validate return false for this user.
                var user = new BECommonSystemUser
                {
                    AppId = appId,
                    UserId = userId,
                    Name = userId,
                    ShortName = userId,
                    AppCertify = ApplicationCertifyType.Builtin,
                    Password = reader.BuiltInDatabasePassword,
                    PasswordEnabled = true,
                    UserScope = SystemUserScope.Global,
                };
                // Adds the record for appId with this UserId; the two setters below then write to
                // that record.
                user.AddAppUser();
                user.AppUserLevel = SystemUserLevel.SystemAdmin;
                user.AccountUse = AccountUse.Valid;
                return user;
            }
        }
        /// <summary>
        /// These are plain values; LoadBuiltin does not set IsBuiltin.
        /// </summary>
        public OnetimePasswordUse AuthenticatorOTPUse { get; set; }
        public bool IsBuiltin { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks run in this order and stop at the first field over its limit; null values
            // pass. After ConvertToPasswordHash, Password holds the hash, so the 128-character
            // limit applies to that stored value.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.NameCache != null && 50 < this.NameCache.Length) return "NameCache は 50 文字以内で指定してください。";
            if (this.ShortName != null && 6 < this.ShortName.Length) return "ShortName は 6 文字以内で指定してください。";
            if (this.Password != null && 128 < this.Password.Length) return "Password は 128 文字以内で指定してください。";
            if (this.RSATokenUserId != null && 18 < this.RSATokenUserId.Length) return "RSATokenUserId は 18 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
