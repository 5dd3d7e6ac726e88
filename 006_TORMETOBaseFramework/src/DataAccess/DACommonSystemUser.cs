/*
 * Loads and stores system users whose data is split between a global table of identity and
 * password fields and an application table of per-application settings, and adds built-in users
 * obtained through BECommonSystemUser.LoadBuiltin. Select builds one SQL statement that joins the
 * two tables and trims the column list to what the caller's compatible version knows. It then
 * turns the joined rows into one BECommonSystemUser per UserId, with one BECommonAppSystemUser for
 * each joined application row. CreateGlobalFromReader and AddAppFromReader read columns strictly
 * by position, so their version checks must stay in step with the column cut-offs in Select.
 * Writes encrypt the OTP secret on the way in, and reads decrypt it on the way out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Security;
using TORMETO.Tools;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// システムユーザーデータアクセスコンポーネント
    /// </summary>
    [ExceptionContext("システムユーザー", "DASUS000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACommonSystemUser : ContextBoundObject
    {
        /// <summary>
        /// Subject
        /// </summary>
        internal const string Subject = "システムユーザー";
        /// <summary>
        /// コードポストフィックス
        /// </summary>
        internal const string Code = "DASUS";
        /// <summary>
        /// テーブル
        /// *SystemUserGateway参照
        /// </summary>
        internal const string GlobalTableName = "Common_Global_SystemUser";
        internal const string AppTableName = "Common_App_SystemUser";
        /// <summary>
        /// These constants serve as the SQL aliases for the two tables in Select, SelectCount and
        /// AppendWherePhrase, so column references read as, for example,
        /// Common_Global_SystemUser.UserId.
        /// </summary>
        internal static class TableName
        {
            internal const string Global = GlobalTableName;
            internal const string App = AppTableName;
        }
        /// <summary>
        /// ロック用テーブル名
        /// </summary>
        internal const string TableLockName = GlobalTableName;
        /// <summary>
        /// ユニーク制約名
        /// </summary>
        internal const string PrimaryKeyName = "PK_Common_Global_SystemUser";
        internal const string ForeignKeyName_AppSystemUser = "FK_AppSystemUser_GlobalSystemUser";
        internal const string ForeignKeyName_LogOnInfo = "FK_LogOnInfo_AppSystemUser";
        internal const string ForeignKeyName_AutoBackup = "FK_AutoBackupComputerUser_SystemUser";

        /// <summary>
        /// Set once in the constructor. Only Select uses it; every other method creates its own
        /// gateways, so a gateway passed in changes the behaviour of Select alone.
        /// </summary>
        readonly Common_Global_SystemUserGateway m_GlobalGateway;

        public DACommonSystemUser()
            : this(null)
        {
        }
        /// <summary>
        /// A null argument, which the parameterless constructor always passes, falls back to a new
        /// Common_Global_SystemUserGateway.
        /// </summary>
        public DACommonSystemUser(Common_Global_SystemUserGateway globalGateway)
        {
            m_GlobalGateway
                = globalGateway
                ?? new Common_Global_SystemUserGateway();
        }

        /// <summary>
        /// A null beCondition selects every database user with all columns, uses a LEFT OUTER JOIN,
        /// takes AppId from the call context and appends the built-in users. Setting withUpdlock
        /// adds lock-for-update clauses for both SQL Server and PostgreSQL.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonSystemUser> Select(BECommonSystemUserCondition beCondition, bool withUpdlock)
        {
            var beResult = new List<BECommonSystemUser>();
            var context = CallContextAccessor.GetBPContext();
            Common_App_SystemUserGateway appGateway = new Common_App_SystemUserGateway();

            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder);

            // 互換バージョン
            string compatibleVersion = null;

            //「アプリケーションユーザー有無」絞込み条件
            bool appRequired = false;

            if (beCondition != null)
            {
                compatibleVersion = beCondition.CompatibleVersion;
                if (beCondition.AppUserRequired)
                {
                    appRequired = true;
                }
            }

            builder.Append("SELECT ");
            // i counts the Global columns appended so far, and it also serves as the zero-based
            // position that is checked against the version caps.
            int i = 0;

            // Global系テーブルの列をついか
            foreach (string column in m_GlobalGateway.ColumnList)
            {
                // Global caps by version: below 2.03 the loop stops after 12 columns, and from
                // 2.03 up to but not including 2.40 it stops after 13. For example, 2.10 passes
                // the first test, then stops at 13, so RSATokenUserId is selected but OTPSecretKey
                // is not. These counts match what CreateGlobalFromReader reads.
                if (!String.IsNullOrEmpty(compatibleVersion))
                {
                    if (VersionSettings.Compare(compatibleVersion, "2.03") < 0)
                    {
                        if (12 <= i)
                        {
                            // 2.03未満の場合
                            // Global系、12列目まで
                            break;
                        }
                    }
                    if (VersionSettings.Compare(compatibleVersion, "2.40") < 0)
                    {
                        if (13 <= i)
                        {
                            // 2.40未満の場合
                            // Global系、13列目まで
                            break;
                        }
                    }
                }

                builder.AppendFormat("{0}.{1}, ",
                    TableName.Global, column);
                ++i;
            }

            // Rows for a user already in the list jump straight to this position, which is the
            // first App column. With version 2.10 the value is 13.
            int globalColumnCount = i;
            i = 0;

            // アプリケーション系テーブルの列を追加
            foreach (string column in appGateway.ColumnList)
            {
                if (!String.IsNullOrEmpty(compatibleVersion))
                {
                    // App caps by version: below 1.8 the loop keeps 5 columns, from 1.8 up to
                    // below 2.03 it keeps 6, and from 2.03 up to below 2.40 it keeps 7. For
                    // example, 1.9 selects UserRole but not OTPUse, which matches what
                    // AddAppFromReader reads for that version.
                    if (VersionSettings.Compare(compatibleVersion, "1.8") < 0)
                    {
                        if (5 <= i)
                        {
                            // 1.8未満の場合
                            // App系、5列目まで
                            break;
                        }
                    }
                    else if (VersionSettings.Compare(compatibleVersion, "2.03") < 0)
                    {
                        if (6 <= i)
                        {
                            // 2.03未満の場合
                            // App系、6列目まで
                            break;
                        }
                    }
                    if (VersionSettings.Compare(compatibleVersion, "2.40") < 0)
                    {
                        if (7 <= i)
                        {
                            // 2.40未満の場合
                            // App系、7列目まで
                            break;
                        }
                    }
                }

                builder.AppendFormat("{0}.{1}, ",
                    TableName.App, column);
                ++i;
            }

            // Removes the comma of the final ", " but keeps its space, so "a, b, " becomes "a, b "
            // and the FROM clause follows directly.
            builder.Remove(builder.Length - 2, 1);

            // The Global table is aliased with its constant name, which is the name every column
            // reference above uses.
            builder.AppendFormat("FROM {0} {1}", m_GlobalGateway.TableName, TableName.Global);
            // The SQL Server hint is a table hint, so it has to sit directly after the FROM table
            // and its alias, before the JOIN.
            if (withUpdlock)
            {
                builder.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // INNER drops users that have no application row when AppUserRequired is set. LEFT
            // OUTER keeps those users with null App columns, and CreateGlobalFromReader tests for
            // that null.
            builder.AppendFormat(" {0} JOIN {1} {3} ON ({2}.UserId = {3}.UserId)",
                (appRequired ? "INNER" : "LEFT OUTER"),
                appGateway.TableName, TableName.Global, TableName.App);

            // whereBuilder writes into this same builder, so the WHERE clause must be appended
            // after the JOIN and before ORDER BY.
            AppendWherePhrase(beCondition, whereBuilder);
            builder.AppendFormat(" ORDER BY {0}.UserId", TableName.Global);

            // The PostgreSQL lock clause goes at the very end of the statement, after ORDER BY,
            // and names the Global alias.
            if (withUpdlock)
            {
                builder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(
                    QueryLockHint.ForUpdate, TableName.Global));
            }

            using (IDataReader reader = m_GlobalGateway.ExecuteReader(builder, whereBuilder.Parameters))
            {
                // Users created below take the condition's AppId when one is given, and otherwise
                // the AppId from the current call context.
                string appId = (beCondition == null || String.IsNullOrEmpty(beCondition.AppId))
                    ? context.AppId : beCondition.AppId;

                while (reader.Read())
                {
                    // A user with several application rows arrives as several rows. The first row
                    // creates the user from both the Global and App columns; each later row only
                    // adds an app entry read from globalColumnCount onward. Find scans the result
                    // list linearly on every row.
                    var userId = TableGateway.FromDBString(reader, 0);

                    BECommonSystemUser beUser = beResult.Find(
                        delegate(BECommonSystemUser user) { return (user.UserId == userId); });

                    // 新規？
                    if (beUser == null)
                    {
                        beResult.Add(CreateGlobalFromReader(appId, compatibleVersion, reader));
                    }
                    else
                    {
                        // The App columns start right after the Global columns that were
                        // selected for this compatible version.
                        AddAppFromReader(beUser, compatibleVersion, reader, globalColumnCount);
                    }
                }
            }

            // ビルトインユーザーを含めるかどうか
            if (beCondition == null || !beCondition.IgnoreBuiltinUsers)
            {
                // ビルトインユーザーも取得し追加する。
                List<BECommonSystemUser> builtinUsers = SelectBuiltinUsers(beCondition);
                // Built-in users are appended after the database rows, outside the ORDER BY sort,
                // and no check is made against UserIds already in the list.
                beResult.AddRange(builtinUsers);
            }

            return beResult;
        }

        /// <summary>
        /// Applies the same WHERE conditions as Select, but always uses a LEFT OUTER JOIN whether
        /// or not AppUserRequired is set. Built-in users are counted by actually loading and
        /// matching them.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BECommonSystemUserCondition beCondition)
        {
            Common_Global_SystemUserGateway globalGateway = new Common_Global_SystemUserGateway();
            Common_App_SystemUserGateway appGateway = new Common_App_SystemUserGateway();

            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder);

            builder.Append(globalGateway.SelectCountPhrase);

            // The alias appended here is the name that the JOIN condition and the WHERE columns
            // refer to.
            builder.AppendFormat(" {0}", TableName.Global);

            builder.AppendFormat(" LEFT OUTER JOIN {0} {2} ON ({1}.UserId = {2}.UserId)",
                appGateway.TableName, TableName.Global, TableName.App);

            AppendWherePhrase(beCondition, whereBuilder);

            int result = (int)globalGateway.ExecuteScalar(builder, whereBuilder.Parameters);

            // ビルトインユーザーを含めるかどうか
            if (beCondition == null || !beCondition.IgnoreBuiltinUsers)
            {
                // ビルトインユーザーも取得に含める
                List<BECommonSystemUser> builtinUsers = SelectBuiltinUsers(beCondition);
                result += builtinUsers.Count;
            }

            return result;
        }

        /// <summary>
        /// ビルトインユーザの取得
        /// </summary>
        protected List<BECommonSystemUser> SelectBuiltinUsers(BECommonSystemUserCondition beCondition)
        {
            // Each built-in user gets the call-context AppId rather than the condition's AppId. A
            // null condition accepts every user that loads, and a null returned by LoadBuiltin is
            // skipped.
            var result = new List<BECommonSystemUser>();

            string appId = CallContextAccessor.GetBPContext().AppId;

            // ビルトインユーザのループ
            foreach (string userId in BECommonSystemUser.FindBuiltinUserIds())
            {
                BECommonSystemUser beUser = BECommonSystemUser.LoadBuiltin(appId, userId);

                // beConditionとのマッチング（ビルトインユーザーはデフォルトロケール（日本語）指定の検索とする。）
                if (beUser != null
                    && (beCondition == null || beCondition.Match(beUser, DatabaseCollationType.CurrentCulture)))
                {
                    // The loaded password is read out and passed back through
                    // ConvertToPasswordHash with false, so the listed user carries whatever that
                    // conversion leaves.
                    var password = beUser.Password;
                    beUser.ConvertToPasswordHash(password, false);
                    result.Add(beUser);
                }
            }
            return result;
        }

        /// <summary>
        /// A null condition adds nothing. String filters carry their column sizes, 90 for UserId
        /// and 10 for AppId. UserId and AppCertify filter Global columns, and the rest filter App
        /// columns.
        /// </summary>
        protected void AppendWherePhrase(BECommonSystemUserCondition beCondition, WhereQueryBuilder builder)
        {
            if (beCondition == null) return;

            builder.AppendString(String.Format("{0}.UserId", TableName.Global),
                beCondition.UserId, 90);
            builder.Append(String.Format("{0}.AppCertify", TableName.Global),
                beCondition.AppCertify);
            builder.AppendString(String.Format("{0}.AppId", TableName.App),
                beCondition.AppId, 10);
            builder.Append(String.Format("{0}.AppUserLevel", TableName.App),
                beCondition.AppUserLevel);
            builder.Append(String.Format("{0}.AccountUse", TableName.App),
                beCondition.AccountUse);

            // 互換バージョン
            string compatibleVersion = beCondition.CompatibleVersion;
            if (!String.IsNullOrEmpty(compatibleVersion))
            {
                if (VersionSettings.Compare(compatibleVersion, "1.8") < 0)
                {
                    // 1.8未満のバージョンはUserRoleが存在しないので、ここで以降の処理を打ち切る。
                    return;
                }
            }

            // Keeps only rows whose UserRole equals SystemUserRole.None, passed as a nullable int.
            if (beCondition.IgnoreIntegrationUsers)
            {
                builder.Append(String.Format("{0}.UserRole", TableName.App),
                    (int?)SystemUserRole.None);
            }
        }

        /// <summary>
        /// Reads by position starting at 0 and skips index 3, the slot that Insert and Update
        /// always fill with 0. After the twelve fixed fields, RSATokenUserId and OTPSecretKey are
        /// read only for the versions that Select included, which leaves i at 12, 13 or 14, the
        /// first App column.
        /// </summary>
        protected BECommonSystemUser CreateGlobalFromReader(string appId, string compatibleVersion, IDataReader reader)
        {
            var beUser = new BECommonSystemUser();
            int i = 0;
            beUser.AppId = appId;

            beUser.UserId = TableGateway.FromDBString(reader, i++);
            beUser.Name = TableGateway.FromDBString(reader, i++);
            beUser.ShortName = TableGateway.FromDBString(reader, i++);
            i++;
            beUser.AppCertify = (ApplicationCertifyType)reader.GetInt16(i++);
            beUser.Salt = TableGateway.FromDBBytes(reader, i++);
            beUser.Password = TableGateway.FromDBString(reader, i++);
            beUser.PasswordUpdateTime = reader.GetDateTime(i++);
            // PasswordEnabled is true only when the stored value is 1, and the write methods store
            // either 1 or 0.
            beUser.PasswordEnabled = (reader.GetInt16(i++) == 1);
            beUser.UserScope = (SystemUserScope)reader.GetInt16(i++);
            beUser.CreateTime = reader.GetDateTime(i++);
            beUser.UpdateTime = reader.GetDateTime(i++);

            // 互換バージョン
            if (String.IsNullOrEmpty(compatibleVersion) || (0 <= VersionSettings.Compare(compatibleVersion, "2.03")))
            {
                beUser.RSATokenUserId = TableGateway.FromDBString(reader, i++);
            }

            // 互換バージョン
            if (String.IsNullOrEmpty(compatibleVersion) || (0 <= VersionSettings.Compare(compatibleVersion, "2.40")))
            {
                // The secret is stored encrypted, and Decrypt returns a null or empty value
                // unchanged.
                beUser.OTPSecretKey = this.Decrypt(TableGateway.FromDBString(reader, i++));
            }

            // AppRequired = falseの場合にfalseが帰る場合がある
            if (!reader.IsDBNull(i))
            {
                // Only when the App UserId is not null, meaning the outer join found an
                // application row, is a first app entry built from this same row.
                AddAppFromReader(beUser, compatibleVersion, reader, i);
            }

            return beUser;
        }

        /// <summary>
        /// Null stays null; any other value is turned into UTF-8 bytes, encrypted with Rijndael and
        /// converted to a string by StringTool.
        /// </summary>
        string Encrypt(string plainString)
        {
            if (plainString == null) return null;

            return StringTool.ByteArrayToString(
                Tool.EncryptByRijndael(Encoding.UTF8.GetBytes(plainString)));
        }

        /// <summary>
        /// Reverses Encrypt. If converting or decrypting throws, the stored text is handed to
        /// DecodeByTripleDES instead. Encrypt always writes the Rijndael form, so saving a user
        /// through UpdateGlobalSystemUser rewrites any such value in that form.
        /// </summary>
        string Decrypt(string encryptedString)
        {
            if (string.IsNullOrEmpty(encryptedString)) return encryptedString;

            try
            {
                var decrypted = Tool.DecryptByRijndael(
                    StringTool.StringToByteArray(encryptedString));
                return Encoding.UTF8.GetString(decrypted);
            }
            catch
            {
                return Tool.DecodeByTripleDES(encryptedString);
            }
        }

        /// <summary>
        /// Adds the entry to AppUsers before filling it; i is a local copy that starts at the first
        /// App column. Five fixed fields are read first, then UserRole from 1.8, OTPUse from 2.03,
        /// and the two 2.40 fields, matching the App caps in Select. UserRole is read as Int32,
        /// while the others are read as Int16.
        /// </summary>
        void AddAppFromReader(BECommonSystemUser beSystemUser, string compatibleVersion, IDataReader reader, int i)
        {
            var appUser = new BECommonAppSystemUser();
            beSystemUser.AppUsers.Add(appUser);

            appUser.UserId = TableGateway.FromDBString(reader, i++);
            appUser.AppId = TableGateway.FromDBString(reader, i++);
            appUser.AppUserLevel = (SystemUserLevel)reader.GetInt16(i++);
            appUser.AccountUse = (AccountUse)reader.GetInt16(i++);
            appUser.UpdateTime = reader.GetDateTime(i++);

            // 互換バージョン
            // NOTE
            // コード側の互換バージョン定数はバージョンアップ時に変更しなければならないことが欠点。。
            if (String.IsNullOrEmpty(compatibleVersion) || (0 <= VersionSettings.Compare(compatibleVersion, "1.8")))
            {
                appUser.UserRole = (SystemUserRole)reader.GetInt32(i++);
            }

            // 互換バージョン
            if (String.IsNullOrEmpty(compatibleVersion) || (0 <= VersionSettings.Compare(compatibleVersion, "2.03")))
            {
                appUser.OTPUse = (OnetimePasswordUse)reader.GetInt16(i++);
            }

            // 互換バージョン
            if (String.IsNullOrEmpty(compatibleVersion) || (0 <= VersionSettings.Compare(compatibleVersion, "2.40")))
            {
                appUser.PasswordlessUse = (PasswordlessUse)reader.GetInt16(i++);
                appUser.AuthenticatorOTPUse = (OnetimePasswordUse)reader.GetInt16(i++);
            }
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonSystemUser> SelectInDream21()
        {
            var beResult = new List<BECommonSystemUser>();
            Database database = new Database();
            string query = "SELECT SysUserID, SysUserDomainName, SysUserName, SysUserShortName, "
                + "SysUserClass, SysUserInvalidFlag, SysUserInputDateTime, "
                + "SysUserUpdateTime, SysUserCooperateFlg "
                + "FROM SysUser "
                + "ORDER BY SysUserID";
            using (IDataReader reader = database.ExecuteReader(query,
                CommandBehavior.Default))
            {
                string appId = "Dream21";
                while (reader.Read())
                {
                    var beUser = new BECommonSystemUser();
                    beUser.AppId = appId;
                    string sysUserId = TableGateway.FromDBString(reader, 0);
                    string sysUserDomainName = TableGateway.FromDBString(reader, 1);
                    short sysUserCooperateFlg = reader.GetInt16(8);
                    beUser.UserId = sysUserDomainName + @"\" + sysUserId;
                    beUser.AddAppUser();
                    beUser.Name = TableGateway.FromDBString(reader, 2);
                    beUser.ShortName = TableGateway.FromDBString(reader, 3);
                    beUser.AppCertify = ApplicationCertifyType.Login;
                    beUser.AppUserLevel = (SystemUserLevel)reader.GetInt16(4);
                    beUser.AccountUse = (AccountUse)reader.GetInt16(5);
                    beUser.CreateTime = reader.GetDateTime(6);
                    beUser.UpdateTime = reader.GetDateTime(7);
                    beUser.AppUserRole = (sysUserCooperateFlg == 1)
                        ? SystemUserRole.SystemAdministrator
                        : SystemUserRole.None;

                    // アプリケーションユーザー側の更新時間プロパティも同期させる
                    beUser.CurrentAppUser.UpdateTime = beUser.UpdateTime;
                    beResult.Add(beUser);
                }
            }
            return beResult;
        }

        /// <summary>
        /// Stamps the passed object, giving UpdateTime, PasswordUpdateTime and CreateTime the same
        /// current time, and the caller sees these values afterwards. The fourth column always
        /// receives 0, and the OTP secret is encrypted before it is written.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int InsertGlobalSystemUser(BECommonSystemUser beSystemUser)
        {
            Common_Global_SystemUserGateway gateway = new Common_Global_SystemUserGateway();

            beSystemUser.UpdateTime = DateTime.Now;
            beSystemUser.PasswordUpdateTime = beSystemUser.UpdateTime;
            beSystemUser.CreateTime = beSystemUser.UpdateTime;

            return gateway.Insert(
                beSystemUser.UserId,
                beSystemUser.Name,
                beSystemUser.ShortName,
                (short)0,
                (short)beSystemUser.AppCertify,
                TableGateway.ToDBBytes(beSystemUser.Salt),
                TableGateway.ToDBString(beSystemUser.Password),
                beSystemUser.PasswordUpdateTime,
                (short)(beSystemUser.PasswordEnabled ? 1 : 0),
                (short)beSystemUser.UserScope,
                beSystemUser.CreateTime,
                beSystemUser.UpdateTime,
                TableGateway.ToDBString(beSystemUser.RSATokenUserId),
                Encrypt(beSystemUser.OTPSecretKey)
                );
        }

        /// <summary>
        /// Writes every App column, including the ones added in later versions, whatever compatible
        /// version callers use. UpdateTime is set on the passed object first.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int InsertAppSystemUser(BECommonAppSystemUser beAppSystemUser)
        {
            Common_App_SystemUserGateway gateway = new Common_App_SystemUserGateway();

            beAppSystemUser.UpdateTime = DateTime.Now;

            return gateway.Insert(
                beAppSystemUser.UserId,
                beAppSystemUser.AppId,
                (short)beAppSystemUser.AppUserLevel,
                (short)beAppSystemUser.AccountUse,
                beAppSystemUser.UpdateTime,
                (int)beAppSystemUser.UserRole,
                (short)beAppSystemUser.OTPUse,
                (short)beAppSystemUser.PasswordlessUse,
                (short)beAppSystemUser.AuthenticatorOTPUse
                );
        }

        /// <summary>
        /// Only UpdateTime is refreshed here. CreateTime and PasswordUpdateTime are written back
        /// exactly as the object holds them, so a new password time must be set on the object
        /// before calling this method for it to be stored.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateGlobalSystemUser(BECommonSystemUser beSystemUser)
        {
            Common_Global_SystemUserGateway gateway = new Common_Global_SystemUserGateway();

            beSystemUser.UpdateTime = DateTime.Now;

            return gateway.Update(
                beSystemUser.UserId,
                beSystemUser.Name,
                beSystemUser.ShortName,
                (short)0,
                (short)beSystemUser.AppCertify,
                TableGateway.ToDBBytes(beSystemUser.Salt),
                TableGateway.ToDBString(beSystemUser.Password),
                beSystemUser.PasswordUpdateTime,
                (short)(beSystemUser.PasswordEnabled ? 1 : 0),
                (short)beSystemUser.UserScope,
                beSystemUser.CreateTime,
                beSystemUser.UpdateTime,
                TableGateway.ToDBString(beSystemUser.RSATokenUserId),
                Encrypt(beSystemUser.OTPSecretKey)
                );
        }

        /// <summary>
        /// Sends the same nine values as InsertAppSystemUser, after refreshing UpdateTime on the
        /// passed object.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateAppSystemUser(BECommonAppSystemUser beAppSystemUser)
        {
            Common_App_SystemUserGateway gateway = new Common_App_SystemUserGateway();

            beAppSystemUser.UpdateTime = DateTime.Now;

            return gateway.Update(
                beAppSystemUser.UserId,
                beAppSystemUser.AppId,
                (short)beAppSystemUser.AppUserLevel,
                (short)beAppSystemUser.AccountUse,
                beAppSystemUser.UpdateTime,
                (int)beAppSystemUser.UserRole,
                (short)beAppSystemUser.OTPUse,
                (short)beAppSystemUser.PasswordlessUse,
                (short)beAppSystemUser.AuthenticatorOTPUse
                );
        }

        /// <summary>
        /// Passes only UserId to the Global gateway's Delete.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteGlobalSystemUser(BECommonSystemUser beSystemUser)
        {
            Common_Global_SystemUserGateway gateway = new Common_Global_SystemUserGateway();

            return gateway.Delete(
                beSystemUser.UserId
                );
        }

        /// <summary>
        /// Passes both UserId and AppId to the App gateway's Delete.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAppSystemUser(BECommonAppSystemUser beAppSystemUser)
        {
            Common_App_SystemUserGateway gateway = new Common_App_SystemUserGateway();

            return gateway.Delete(
                beAppSystemUser.UserId,
                beAppSystemUser.AppId
                );
        }

        /// <summary>
        /// TOTP無効化
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateAppSystemUserOtpUseDisabled(string appId)
        {
            // Sets OTPUse to Disabled and stamps UpdateTime on the rows that match appId;
            // AuthenticatorOTPUse and PasswordlessUse are left untouched.
            Common_App_SystemUserGateway appUserGateway = new Common_App_SystemUserGateway();

            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder);

            // UPDATE句
            builder.AppendFormat("Update {0} SET OTPUse = @OTPUse, UpdateTime = @UpdateTime ", appUserGateway.TableName);

            // WHERE句
            whereBuilder.AppendString("AppId", appId, 10);

            // The SET text ends in a space so that the WHERE clause appended to the same builder
            // follows cleanly. Its parameters are then combined with the two SET parameters.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(
                DatabaseFactory.CreateParameter(
                    "@OTPUse", DbType.Int16, (int)OnetimePasswordUse.Disabled));
            paramList.Add(
                DatabaseFactory.CreateParameter(
                    "@UpdateTime", DbType.DateTime, DateTime.Now));

            // Runs through a new Database rather than the gateway, and returns the result of
            // ExecuteCommand.
            Database database = new Database();
            return database.ExecuteCommand(builder.ToString(),
                whereBuilder.GetParameterArray().Union(paramList).ToArray());
        }

        /// <summary>
        /// システムユーザー個別仕様情報リストを生成します。（リフレクション用呼出し）
        /// </summary>
        /// <returns>システムユーザー共通を参照する個別仕様情報のリスト</returns>
        public static IEnumerable<IBCAppSystemUserReferencePlugin> CreateBCAppSystemUserReference()
        {
            // Yields two plug-in objects from one fixed assembly. Each object is created only when
            // enumeration reaches it, and an object that does not implement
            // IBCAppSystemUserReferencePlugin comes out as null.
            string assemblyName = "TORMETO.AutoBackup.BusinessComponent, Version=*, Culture=neutral, PublicKeyToken=null";
            string typeName = "TORMETO.AutoBackup.BusinessComponent.BCAutoBackupComputerUser";
            yield return Tool.CreateObject(assemblyName, typeName)
                as IBCAppSystemUserReferencePlugin;
            typeName = "TORMETO.AutoBackup.BusinessComponent.BCAutoBackupUserConfiguration";
            yield return Tool.CreateObject(assemblyName, typeName)
                as IBCAppSystemUserReferencePlugin;
        }
    }
}
