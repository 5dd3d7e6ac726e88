/*
 * Loads flat name/value settings from one XML file into a case-insensitive dictionary and serves
 * them through typed getters. Sections are layered in a fixed order, and each later one overwrites
 * names set earlier: the server section comes first, then every user section whose appId matches,
 * or the client section for the client reader. Readers are built only through the static
 * factories. Values are read at construction, so later edits to the file are not seen, and missing
 * names yield empty strings or the given defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラムと一緒に配布する設定ファイル（config/TORMETO.Settings.xml）を読みます。
    /// 共有の設定は &lt;server&gt; に、アプリケーションごとの上書きは &lt;user appId="..."&gt; に、
    /// クライアント側だけの上書きは &lt;client&gt; に書きます。
    /// </summary>
    public sealed class ApplicationConfigReader : IDisposable
    {
        /// <summary>設定ファイルの、プログラムのディレクトリからの相対パス。</summary>
        public const string SettingsFile = "config/TORMETO.Settings.xml";

        /// <summary>設定ファイルの場所を変えるときの AppDomain データ名（テスト用）。</summary>
        public const string SettingsFileDataName = "TORMETO.SettingsFile";

        /// <summary>
        /// Keys ignore case, so a setting named dbLogin in a user section replaces DBLOGIN from the
        /// server section.
        /// </summary>
        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private ApplicationConfigReader(string appId, bool webServiceEnvironment)
        {
            this.WebServiceEnvironment = webServiceEnvironment;
            var document = new XmlDocument();
            // XmlDocument.Load throws when the file is missing or is not well-formed XML, so
            // construction fails instead of returning an empty reader.
            document.Load(SettingsPath);
            Load(document.SelectSingleNode("/settings/server"));
            // A null or empty appId skips all user sections. Matching ignores case, and when
            // several sections match, the later ones in document order win for shared names.
            if (!string.IsNullOrEmpty(appId))
            {
                foreach (XmlElement user in document.SelectNodes("/settings/user"))
                {
                    if (string.Equals(user.GetAttribute("appId"), appId, StringComparison.OrdinalIgnoreCase))
                    {
                        Load(user);
                    }
                }
            }
        }

        private void Load(XmlNode section)
        {
            // An absent section, such as a file with no client element, adds nothing.
            if (section == null)
            {
                return;
            }
            foreach (XmlElement setting in section.SelectNodes("setting"))
            {
                // Values are trimmed, so text with surrounding whitespace such as ' 42 ' is stored
                // as '42'; a name repeated within a section keeps its last value.
                m_Values[setting.GetAttribute("name")] = setting.InnerText.Trim();
            }
        }

        /// <summary>読む設定ファイルの絶対パス。</summary>
        public static string SettingsPath
        {
            get
            {
                // When the AppDomain data holds a non-empty string, it replaces the default
                // location; any other value falls back to the program directory.
                string path = AppDomain.CurrentDomain.GetData(SettingsFileDataName) as string;
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFile);
                }
                return path;
            }
        }

        /// <summary>サーバー側（全利用者共通）の設定を読みます。</summary>
        public static ApplicationConfigReader FromServer()
        {
            return FromServer(false);
        }

        /// <summary>サーバー側（全利用者共通）の設定を読みます。</summary>
        public static ApplicationConfigReader FromServer(bool webServiceEnvironment)
        {
            return new ApplicationConfigReader(null, webServiceEnvironment);
        }

        /// <summary>共通の設定に、アプリケーション <paramref name="appId"/> の利用者設定を重ねて読みます。</summary>
        public static ApplicationConfigReader FromServerWithUserSettings(string appId)
        {
            return FromServerWithUserSettings(appId, false);
        }

        /// <summary>共通の設定に、アプリケーション <paramref name="appId"/> の利用者設定を重ねて読みます。</summary>
        public static ApplicationConfigReader FromServerWithUserSettings(string appId, bool webServiceEnvironment)
        {
            return new ApplicationConfigReader(appId, webServiceEnvironment);
        }

        /// <summary>クライアント側の設定（共通の設定に &lt;client&gt; の設定を重ねたもの）を読みます。</summary>
        public static ApplicationConfigReader FromClient()
        {
            // The reader is built with no appId, so user sections are skipped. The file is then
            // loaded a second time to lay the client section over the server values.
            var reader = new ApplicationConfigReader(null, false);
            var document = new XmlDocument();
            document.Load(SettingsPath);
            reader.Load(document.SelectSingleNode("/settings/client"));
            return reader;
        }

        /// <summary>PostgreSQL でデータ領域（スキーマ）を置くデータベースの名前。設定がなければ <paramref name="defaultName"/>。</summary>
        internal static string ApplicationDatabaseName(string defaultName)
        {
            // Reads the server section alone; an empty or absent ApplicationDatabase setting
            // returns defaultName.
            using (ApplicationConfigReader reader = FromServer())
            {
                string name = reader.GetString("ApplicationDatabase");
                return string.IsNullOrEmpty(name) ? defaultName : name;
            }
        }

        /// <summary>
        /// Stored from the factory argument; it does not change which sections are read.
        /// </summary>
        public bool WebServiceEnvironment { get; private set; }

        /// <summary>設定値を文字列で返します。設定がなければ空文字列。</summary>
        public string GetString(string name)
        {
            string value;
            // An absent name and a name with empty text both return an empty string.
            return m_Values.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>設定値を整数で返します。設定がないか整数でなければ <paramref name="defaultValue"/>。</summary>
        public int GetInt(string name, int defaultValue)
        {
            int value;
            // Parsed with int.TryParse, so '25' gives 25, while '', 'abc' or an out-of-range
            // number give defaultValue.
            return int.TryParse(GetString(name), out value) ? value : defaultValue;
        }

        private bool GetBool(string name)
        {
            bool value;
            // Only text that bool.TryParse reads as true, such as 'True' or 'true', yields true;
            // anything else, including absence, gives false.
            return bool.TryParse(GetString(name), out value) && value;
        }

        private T GetEnum<T>(string name, T defaultValue) where T : struct
        {
            T value;
            // Names match without regard to case, so 'postgresql' selects PostgreSQL; a numeric
            // string also parses, since Enum.TryParse accepts numbers.
            return Enum.TryParse(GetString(name), true, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Each property looks up the dictionary on every read; nothing is cached.
        /// </summary>
        public string AppId { get { return GetString("AppId"); } }
        public string AppAlias { get { return GetString("AppAlias"); } }
        public string OriginalAppAlias { get { return GetString("AppAlias"); } }
        public string Series { get { return GetString("Series"); } }
        public string SeriesSystem { get { return GetString("SeriesSystem"); } }
        /// <summary>
        /// Enum-valued settings fall back to the default shown when they are absent or cannot be
        /// parsed.
        /// </summary>
        public DatabaseServerType DatabaseServerType { get { return GetEnum("DatabaseServerType", DatabaseServerType.PostgreSQL); } }
        public SaasClientType SaasClientType { get { return GetEnum("SaasClientType", SaasClientType.TORMETOWebClient); } }
        public string DatabaseInstance { get { return GetString("DatabaseInstance"); } }
        public DatabaseCertifyType DatabaseCertification { get { return GetEnum("DatabaseCertification", DatabaseCertifyType.DatabaseAccount); } }
        public string DatabaseLogin { get { return GetString("DatabaseLogin"); } }
        public string DatabasePassword { get { return GetString("DatabasePassword"); } }
        public string BuiltInDatabaseLogin { get { return GetString("BuiltInDatabaseLogin"); } }
        public string BuiltInDatabasePassword { get { return GetString("BuiltInDatabasePassword"); } }
        public LocalCacheBehavior LocalDatabase { get { return GetEnum("LocalDatabase", LocalCacheBehavior.None); } }
        public string TenantNumber { get { return GetString("TenantNumber"); } }
        public bool ServerCallMonitor { get { return GetBool("ServerCallMonitor"); } }
        public string LogSimplePath { get { return GetString("LogSimplePath"); } }
        public string LogDetailPath { get { return GetString("LogDetailPath"); } }
        public string LogSqlPath { get { return GetString("LogSqlPath"); } }
        public bool ExceptionLogOnly { get { return GetBool("ExceptionLogOnly"); } }

        public void Dispose()
        {
            // After Dispose every getter returns an empty string or its default, as if no settings
            // had been read.
            m_Values.Clear();
        }
    }
}
