/*
 * Holds the server, database, authentication mode and credentials for a database connection. It
 * persists them to a per-user UserProfile.config under the application data folder.
 * GetConnectionTool returns the Instance member of the subclass that matches the server type, and
 * for Saas also the client type. Subclasses override CN and OpenTest to supply the connection
 * string and the open test; the base versions return an empty string. LoadProfile and SaveProfile
 * read and write the same DBConnection section of the same file, so SaveProfile writes exactly
 * what LoadProfile reads back.
 */
using System;
using System.IO;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベース 接続ツールの抽象ベースクラスです。
    /// </summary>
    public abstract class DBConnectionTool
    {
        /// <summary>
        /// Fields default to empty strings, and Certification defaults to true, so a tool never
        /// loaded from a profile has no server and uses login-free authentication.
        /// </summary>
        private string m_Server = String.Empty;
        private string m_Database = String.Empty;
        private bool m_Certification = true;
        private string m_LoginName = String.Empty;
        private string m_Password = String.Empty;
        /// <summary>
        /// ProfileName picks the per-user app data folder and SectionName the profile section used
        /// by both LoadProfile and SaveProfile; changing either stops settings already saved from
        /// being found.
        /// </summary>
        internal const string ProfileName = "DevTool";
        internal const string SectionName = "DBConnection";
        /// <summary>
        /// 対象データベースに応じた メンテナンス用オブジェクトを取得します。
        /// </summary>
        /// <param name="serverType">データベース サーバーの種類</param>
        /// <param name="saasClientType">SaaS モードにおけるクライアント種別</param>
        /// <returns>データベース 接続ツール</returns>
        public static DBConnectionTool GetConnectionTool(
            DatabaseServerType serverType, SaasClientType saasClientType)
        {
            // Sql, Postgres and Sqlite map straight to a subclass, and Saas also depends on
            // saasClientType. Any other server type returns null, so callers must check the
            // result.
            switch (serverType)
            {
                case DatabaseServerType.Sql:
                    return SqlConnectionTool.Instance;
                case DatabaseServerType.Postgres:
                    return PostgresConnectionTool.Instance;
                case DatabaseServerType.Saas:
                    switch (saasClientType)
                    {
                        case SaasClientType.TORMETOWebClient:
                            return SaasConnectionTool.Instance;
                        case SaasClientType.TORMETOWebClientCloud:
                            return SaasConnection2Tool.Instance;
                        // For Saas, only the two listed client types are accepted. Any other
                        // client type throws rather than returning null, unlike an unknown server
                        // type.
                        default:
                            string message = String.Format("{0}.{1} は " +
                                "serverType パラメーター が {2} かつ " +
                                "DatabaseFactory.SaasClientType が {3} の場合に使用できません。",
                                nameof(DBConnectionTool),
                                nameof(DBConnectionTool.GetConnectionTool),
                                serverType,
                                DatabaseFactory.SaasClientType);
                            throw new InvalidOperationException(message);
                    }
                case DatabaseServerType.Sqlite:
                    return SqliteConnectionTool.Instance;
                default:
                    return null;
            }
        }
        /// <summary>
        /// 現在の接続文字列を取得します。
        /// </summary>
        public virtual string CN
        {
            // The base returns an empty string; subclasses override it to build a real connection
            // string from the properties below.
            get { return String.Empty; }
        }
        /// <summary>
        /// 開くことができるかテストします。
        /// </summary>
        /// <returns></returns>
        public virtual string OpenTest()
        {
            // The base performs no test and returns an empty string.
            return String.Empty;
        }
        /// <summary>
        /// Gets or sets name or IP address of server name where database deployed on.
        /// </summary>
        public string Server
        {
            get { return this.m_Server; }
            set { this.m_Server = value; }
        }
        /// <summary>
        /// Gets or sets database name.
        /// </summary>
        public string Database
        {
            get { return this.m_Database; }
            set { this.m_Database = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether login name and password are omitted.
        /// </summary>
        public bool Certification
        {
            // SaveProfile writes empty credentials to the profile whenever this is true.
            get { return this.m_Certification; }
            set { this.m_Certification = value; }
        }
        /// <summary>
        /// Gets or sets database login name.
        /// </summary>
        public string LoginName
        {
            get { return this.m_LoginName; }
            set { this.m_LoginName = value; }
        }
        /// <summary>
        /// Gets or sets database login password.
        /// </summary>
        public string Password
        {
            get { return this.m_Password; }
            set { this.m_Password = value; }
        }
        /// <summary>
        /// Load connection settings from config file.
        /// </summary>
        public void LoadProfile()
        {
            // Builds the same path as SaveProfile: the ApplicationData-based folder for
            // ProfileName, plus UserProfile.config.
            string path = Path.Combine(
                Tool.GetUserAppDataPath(ProfileName, Environment.SpecialFolder.ApplicationData),
                "UserProfile.config");
            using (ProfileSettings profile = new ProfileSettings(path))
            {
                // Missing or empty entries leave the current value alone. For example, a profile
                // with only Server stored keeps whatever Database the tool already holds.
                string server = profile.Sections[SectionName].Entries["Server"].GetString();
                if (server != null && server.Length != 0) this.Server = server;

                string database = profile.Sections[SectionName].Entries["Database"].GetString();
                if (database != null && database.Length != 0) this.Database = database;

                // Unlike the string settings, Certification is always overwritten; a missing entry
                // reads as true through the default argument.
                bool cert = profile.Sections[SectionName].Entries["Certification"].GetBool(true);
                this.Certification = cert;

                string loginName = profile.Sections[SectionName].Entries["LoginName"].GetString();
                if (loginName != null && loginName.Length != 0) this.LoginName = loginName;

                string password = profile.Sections[SectionName].Entries["Password"].GetString();
                if (password != null && password.Length != 0) this.Password = password;
            }
        }
        /// <summary>
        /// Save connection settings to config file.
        /// </summary>
        public void SaveProfile()
        {
            string path = Path.Combine(
                Tool.GetUserAppDataPath(ProfileName, Environment.SpecialFolder.ApplicationData),
                "UserProfile.config");
            using (ProfileSettings profile = new ProfileSettings(path))
            {
                // Empty Server and Database values are skipped, so saving never clears a value
                // already stored for them.
                if (this.Server != null && this.Server.Length != 0)
                    profile.Sections[SectionName].Entries["Server"].SetString(this.Server);

                if (this.Database != null && this.Database.Length != 0)
                    profile.Sections[SectionName].Entries["Database"].SetString(this.Database);

                profile.Sections[SectionName].Entries["Certification"].SetBool(this.Certification);
                // When credentials are in use, only non-empty values are written, so a blank login
                // keeps the one already stored. When Certification is true, both entries are
                // overwritten with empty strings.
                if (this.Certification == false)
                {
                    if (this.LoginName != null && this.LoginName.Length != 0)
                        profile.Sections[SectionName].Entries["LoginName"].SetString(this.LoginName);

                    if (this.Password != null && this.Password.Length != 0)
                        profile.Sections[SectionName].Entries["Password"].SetString(this.Password);
                }
                else
                {
                    profile.Sections[SectionName].Entries["LoginName"].SetString(String.Empty);
                    profile.Sections[SectionName].Entries["Password"].SetString(String.Empty);
                }
                // Writes the updated entries to the file before the profile is disposed.
                profile.Save();
            }
        }
    }
}
