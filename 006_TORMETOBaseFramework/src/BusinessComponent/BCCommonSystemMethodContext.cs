/*
 * Runs setup, version upkeep, license and add-in registration, and settings maintenance for a
 * shared system database, as the method context that business components call step by step. Setup
 * is a chain of bool-returning steps: create the area, logins, tables, system rows, admin user,
 * then program, menu, lock and permission data. Most steps write an error code, message and inner
 * result to BusinessResult and return false so the caller can stop. Reads of system, public,
 * edition, data-version and add-in data go through five static MemoryCache fields shared by all
 * instances, and writes mark them dirty so the next read reloads. Order matters:
 * CreateInstalledAddinInfos fills the merge list used by the menu, lock and permission steps,
 * CreateBuiltInServerLogin sets ServerLogin for ChangeSystemAreaOwner, and the Update version
 * methods need PublicSystemInfo loaded first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.ProgramLock;
using TORMETO.BaseFramework.BusinessComponent.Common;
using TORMETO.BusinessComponent.Common;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.EntityPermission;
using TORMETO.BaseFramework.IdPool;
using TORMETO.BaseFramework.Menu;
using TORMETO.BaseFramework.SubstantiveFile;
using TORMETO.Services;
using TORMETO.Subscription;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// Per-call state lives in instance members: the Setup, Init, Activation and Connection inputs
    /// that callers assign, and the results cached by the Retrieve methods. Shared state lives in
    /// the static caches. The steps of one operation that share an instance therefore see each
    /// other's loaded values, such as VersionSettings, PublicSystemInfo and the add-in merge list.
    /// </summary>
    internal class BCCommonSystemMethodContext : BCMethodContext, ILogOnUserFinder
    {
        #region 変数宣言

        // 製品情報のテーブルのカタログファイル名形式
        private const string AppTableCatalogFileNameFormat = "TORMETO.{0}.System.Table.scripts.xml";

        // 製品情報のテーブルの初期データのカタログファイル名形式
        private const string AppInitialDataCatalogFileNameFormat = "TORMETO.{0}.System.InitialData.scripts.xml";

        #endregion

        #region プロパティ定義

        // グローバルなメモリキャッシュ
        private static MemoryCache<BECommonPublicSystemInfo> s_PublicSystemInfoCache = new MemoryCache<BECommonPublicSystemInfo>();
        /// <summary>
        /// Full system info, including license keys. RetrieveSystemInfo stores into it, and
        /// SetSystemInfoCacheDirty invalidates it together with the public-info cache declared just
        /// above.
        /// </summary>
        private static MemoryCache<BECommonSystemInfo> s_SystemInfoCache = new MemoryCache<BECommonSystemInfo>();
        /// <summary>
        /// Filled by GetEditionInfo when byCache is true. SetSystemInfoCacheDirty(true) leaves this
        /// cache valid while it invalidates the two system-info caches.
        /// </summary>
        private static MemoryCache<BECommonEditionInfo> s_EditionInfoCache = new MemoryCache<BECommonEditionInfo>();
        /// <summary>
        /// Common data version string from the global system info table. GetCommonDataVersion and
        /// IsLatestCommonDataVersion store only non-empty values here, and CreateSystemDataAreaInfo
        /// marks it dirty after raising the stored version.
        /// </summary>
        private static MemoryCache<string> s_CommonDataVersionCache = new MemoryCache<string>();
        /// <summary>
        /// Add-in list served by GetAddinInfos. ClearAddinInfo marks it dirty only when at least
        /// one row was actually deleted.
        /// </summary>
        private static MemoryCache<List<BECommonAddinInfo>> s_AddinInfosCache = new MemoryCache<List<BECommonAddinInfo>>();

        /// <summary>
        /// グローバルなメモリキャッシュをクリアします。
        /// </summary>
        internal static void ResetMemoryCaches()
        {
            // Stores null in all five caches. Unlike SetSystemInfoCacheDirty, this also covers the
            // data-version and add-in caches.
            s_PublicSystemInfoCache.SetValue(null);
            s_SystemInfoCache.SetValue(null);
            s_EditionInfoCache.SetValue(null);
            s_CommonDataVersionCache.SetValue(null);
            s_AddinInfosCache.SetValue(null);
        }

        /// <summary>
        /// インスタンスが提供する製品コードを格納した文字列値。
        /// </summary>
        public string AppId
        {
            get
            {
                // Read through the BPContext captured when the instance was created, so the
                // product code follows that context rather than any later one.
                return this.m_Context.AppId;
            }
        }
        /// <summary>既存品の古いアクセス権を使用するかどうかを示す値を取得／設定します。</summary>
        public bool CompatibleMode { get; set; } = false;

        /// <summary>
        /// Tri-state memo. Null means the six system-info tables have not been checked yet.
        /// ExistPublicSystemInfo checks them once per instance and reuses the true or false answer
        /// afterwards.
        /// </summary>
        private bool? SystemInfoTableFound { get; set; }

        /// <summary>
        /// Same tri-state memo as above, for the two system-user tables checked by ExistsAppUser.
        /// </summary>
        private bool? SystemUserTableFound { get; set; }

        /// <summary>
        /// Set to true only when CreateSystemArea actually created the database.
        /// WriteSystemAreaCreatedLog writes its entry only in that case, so a run against an
        /// existing area logs nothing.
        /// </summary>
        private bool? SystemAreaCreated { get; set; }

        /// <summary>
        /// インスタンスが使用する業務状態情報を取得／設定する。
        /// </summary>
        public BECommonSystemStatus StatusInfo { get; set; }

        /// <summary>
        /// インスタンスが使用するデータベース接続情報を取得／設定する。
        /// </summary>
        public BECommonDbConnection ConnectionInfo { get; set; }

        /// <summary>
        /// インスタンスが使用するシステム設定情報を取得／設定する。
        /// </summary>
        public BECommonSystemSetup SetupInfo { get; set; }

        /// <summary>
        /// インスタンスが使用するシステム初期化情報を取得／設定する。
        /// </summary>
        public BECommonSystemInit InitInfo { get; set; }

        /// <summary>
        /// インスタンスが使用するアクティベーション情報を取得／設定する。
        /// </summary>
        public BECommonAppActivation ActivationInfo { get; set; }

        /// <summary>
        /// インスタンスが使用するバージョン情報を取得／設定する。
        /// </summary>
        public BECommonSystemVersion VersionInfo { get; set; }

        /// <summary>
        /// ユーザーデータの容量を取得または設定します。
        /// </summary>
        public BECommonUserDataSizeCondition DataSizeCondition { get; set; }

        /// <summary>
        /// 有効化したい製品が採用するアプリケーション名を取得／設定する。
        /// </summary>
        public string AppAlias { get; set; }

        /// <summary>
        /// インスタンスが使用する「Client-API有効化情報」を取得／設定します。
        /// </summary>
        public BECommonApiActivation ApiActivation { get; set; }

        /// <summary>
        /// Client-API のライセンスキーを取得／設定します。
        /// </summary>
        public string ApiLicenseKey { get; set; }

        /// <summary>
        /// 管理対象とする共通サーバーログインを取得します。
        /// </summary>
        public BEServerLogin ServerLogin { get; private set; }

        /// <summary>
        /// 共通システム情報の内容を、表示、印刷に使用可能な項目のみ取得します。
        /// </summary>
        public BECommonPublicSystemInfo PublicSystemInfo { get; private set; }

        /// <summary>
        /// 共通システム情報の内容をすべて含んだ値を取得します。
        ///
        /// ライセンスキーを含むため、管理者以外に直接利用される可能性がある環境ではクリアしてください。
        /// </summary>
        public BECommonSystemInfo SystemInfo { get; private set; }

        /// <summary>
        /// 共通エディション情報の内容をすべて含んだ値を取得します。
        /// </summary>
        /// <remarks>
        /// メモリ上の値がデータベースの状態と一致しない可能性があります。
        /// 情報が最新であることが必要であれば <see cref="RetrieveEditions"/> メソッドを使用してください。
        /// </remarks>
        public List<BECommonEditionInfo> Editions { get; private set; }

        /// <summary>
        /// インスタンスが使用するログオンユーザー情報を取得できます。
        /// </summary>
        public BECommonSystemUser LogOnUser { get; private set; }

        /// <summary>
        /// インスタンスが使用する共通データベースのバージョン情報を取得／設定する。
        /// </summary>
        public VersionSettings VersionSettings { get; private set; }

        /// <summary>
        /// インスタンスが使用するシステムユーザー公開鍵情報を取得／設定する。
        /// </summary>
        public BECommonSystemUserPublicKey SystemUserPublicKey { get; private set; }

        /// <summary>
        /// パターン設定のコピー設定情報を取得／設定する。
        /// </summary>
        public BEAppPatternSettingsCopyCondition CopyCondition { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 共通処理のメソッド契約の新しいインスタンスを初期化します。
        /// </summary>
        public BCCommonSystemMethodContext()
            : this(new BusinessResult())
        {
        }

        /// <summary>
        /// 共通処理のメソッド契約の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="result">処理結果を含んだ <see cref="BusinessResult"/> 派生クラスのインスタンス。</param>
        public BCCommonSystemMethodContext(BusinessResult result)
            : base(result)
        {
            // Starts empty rather than null, so RetrieveEditions can test Count without a null
            // check. It holds no rows until RetrieveEditions loads them.
            this.Editions = new List<BECommonEditionInfo>();
        }
        #endregion

        #region フィールド
        /// <summary>
        /// Field initializers run before either constructor body. Every instance therefore captures
        /// the BPContext of the call context at creation time, and the session, product code,
        /// log-on user and current operation log all come from it.
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();
        /// <summary>
        /// Data access object created per instance; all direct table reads and writes in this class
        /// go through it.
        /// </summary>
        private DACommonSystem m_DataAccess = DACommonFactory.Instance.CreateDACommonSystem();
        /// <summary>
        /// Database-server operations (existence checks, creation, logins, script execution, sizes)
        /// are routed through this manager.
        /// </summary>
        private IBCDatabaseManagerInternal m_BCDatabaseManager = new BCDatabaseManager();
        /// <summary>
        /// Enabled add-ins whose config files CreateInstalledAddinInfos wrote to the work folder.
        /// It is null until then and reset to null by CleanupAddinWorking. The menu, lock and
        /// permission steps merge add-in settings only while it holds items.
        /// </summary>
        private List<BECommonAddinInfo> m_MergeAddins;
        #endregion

        #region 共通システムの保守性確認に関するメソッド

        /// <summary>
        /// Candidate application users loaded once by ExistsAppUser. While it is non-null, later
        /// calls filter this list in memory and never reload it.
        /// </summary>
        private List<BECommonSystemUser> SystemUsersCache;

        /// <summary>
        /// システム領域の名称を取得します。ExistSystemArea メソッドはこのプロパティの値を利用します。
        /// </summary>
        public string SystemAreaName
        {
            get
            {
                // Derived from the session on every read rather than stored. Anything that changes
                // the session's naming inputs changes the name returned here.
                return m_Context.Session.MakeSystemAreaName(0);
            }
        }

        /// <summary>
        /// 設定ファイルから製品コードとデータベースの種類、インスタンスを読み込み、<see cref="BISystemStatusResult"/> 型のインスタンスに設定します。
        /// </summary>
        /// <param name="result">読み込んだ値を設定する <see cref="BISystemStatusResult"/> 型のインスタンス。</param>
        public void ReadAppConfiguration(BISystemStatusResult result)
        {
            // The product code must be read first from the plain server config, because the
            // user-settings reader is opened per product code. The database type is stored as the
            // enum member's identifier string, not its number.
            bool webServiceEnvironment = m_Context.Session.WebServiceEnvironment;

            using (ApplicationConfigReader standardReader = ApplicationConfigReader.FromServer(webServiceEnvironment)) {
                result.AppId = standardReader.AppId;
            }

            using (ApplicationConfigReader userSettingsReader = ApplicationConfigReader.FromServerWithUserSettings(result.AppId, webServiceEnvironment)) {
                result.DatabaseType = Enum.GetName(typeof(DatabaseServerType), userSettingsReader.DatabaseServerType);
                result.DatabaseInstance = userSettingsReader.DatabaseInstance;
            }
        }

        /// <summary>
        /// バージョン設定ファイルから <see cref="VersionSettings"/> 型のインスタンスを取得する。
        /// </summary>
        /// <returns>値を取得できたとき true。</returns>
        public bool ReadVersionSettings()
        {
            // Loads the version file at most once per instance. A missing file leaves
            // VersionSettings null and returns false. Several setup methods dereference
            // VersionSettings right after calling this, so they require the file to exist.
            if (this.VersionSettings != null)
                return true;

            if (VersionSettings.Exists()) {
                this.VersionSettings = VersionSettings.FromFile();
            }
            return (this.VersionSettings != null);
        }

        /// <summary>
        /// 接続しているデータベースサーバーが、Windows認証のみ可能か（SQL認証との混合でないか）どうかを返します。
        /// </summary>
        public bool IsIntegratedSecurityOnly()
        {
            // Pure delegation; the answer comes from the database manager for the server the
            // session currently points at.
            return this.m_BCDatabaseManager.IsIntegratedSecurityOnly_Internal();
        }

        /// <summary>
        /// アプリケーションの初期化による共通データベースの作成時に、選択できる設定をチェックして返します。
        /// 接続先のサーバーを検索できなかったときには serverNotFound が true になる。
        /// </summary>
        /// <param name="serverName">チェック対象のサーバー名。</param>
        /// <param name="serverNotFound">接続先のサーバーを検索できなかったかどうか。</param>
        public AvailableDatabaseCertifications CheckDatabaseCertifications(string serverName, out bool serverNotFound)
        {
            BITestAccessResult testResult;
            // The result flags are ORed together from up to three connection tests: the configured
            // login (Option), the built-in login from the server config (Standard) and integrated
            // security (Windows). For example, if the configured and built-in logins both connect
            // while the worker runs under a built-in service account, the result is Option |
            // Standard and the integrated test never runs.
            AvailableDatabaseCertifications availableCerts = AvailableDatabaseCertifications.None;
            DatabaseServerType serverType = DatabaseFactory.ServerType;

            serverNotFound = true;

            using (var appSettingsReader = ApplicationConfigReader.FromServerWithUserSettings(this.AppId, m_Context.Session.WebServiceEnvironment)) {

                // Automatic certification means integrated security, so the login and password
                // stay empty. Otherwise the configured password passes through
                // Tool.EncodeByTripleDES before the test, as do the other passwords tested by this
                // method.
                var optionCertification = (appSettingsReader.DatabaseCertification == DatabaseCertifyType.Automatic);
                var optionLogin = string.Empty;
                var optionPassword = string.Empty;

                if (!optionCertification) {
                    optionLogin = appSettingsReader.DatabaseLogin;
                    optionPassword = Tool.EncodeByTripleDES(appSettingsReader.DatabasePassword);
                }

                // For this server type the server name is blanked and the credentials come from
                // the current session instead of the config file. The method then returns after
                // this single test.
                if (serverType == DatabaseServerType.TormetoCloudSql) {
                    serverName = string.Empty;
                    optionLogin = m_Context.Session.UserId;
                    optionPassword = Tool.EncodeByTripleDES(m_Context.Session.Password);
                    optionCertification = (m_Context.Session.CertifyType == DatabaseCertifyType.Automatic);
                }

                // 「その他オプション」の認証情報
                testResult = this.m_BCDatabaseManager.TestDatabaseAccess(serverName, optionCertification, optionLogin, optionPassword);
                // A test counts only when the call succeeded and its boolean value is true. A
                // successful call that reports false adds no flag.
                if (((BusinessResult)testResult).Status == BusinessStatus.Succeeded && ((BusinessBoolResult)testResult).BusinessValue) {
                    availableCerts |= AvailableDatabaseCertifications.Option;
                }

                // Only this first test decides serverNotFound. When the server is not found, the
                // method returns None at once, discarding any flag already set, and the later
                // tests never run.
                serverNotFound = testResult.ServerNotFound;

                if (serverNotFound) {
                    return AvailableDatabaseCertifications.None;
                }

                if (serverType == DatabaseServerType.TormetoCloudSql) {
                    return availableCerts;
                }
            }

            using (var serverSettingsReader = ApplicationConfigReader.FromServer(m_Context.Session.WebServiceEnvironment)) {
                // 「推奨構成」の認証情報
                testResult = this.m_BCDatabaseManager.TestDatabaseAccess(serverName, false, serverSettingsReader.BuiltInDatabaseLogin, Tool.EncodeByTripleDES(serverSettingsReader.BuiltInDatabasePassword));
                if (((BusinessResult)testResult).Status == BusinessStatus.Succeeded && ((BusinessBoolResult)testResult).BusinessValue) {
                    availableCerts |= AvailableDatabaseCertifications.Standard;
                }
            }

            // Integrated security is tested only when UnderBuiltinServiceAccount is false, so the
            // Windows flag can be set only while the worker runs under a named account.
            if (!this.UnderBuiltinServiceAccount()) {
                // 「自動構成」の認証情報
                testResult = this.m_BCDatabaseManager.TestDatabaseAccess(serverName, true, string.Empty, string.Empty);
                if (((BusinessResult)testResult).Status == BusinessStatus.Succeeded && ((BusinessBoolResult)testResult).BusinessValue) {
                    availableCerts |= AvailableDatabaseCertifications.Windows;
                }
            }

            return availableCerts;
        }
        /// <summary>
        /// アプリケーションワーカーのサービスアカウントが組み込みアカウントかどうかを判定して返します。
        /// </summary>
        private bool UnderBuiltinServiceAccount()
        {
            // Built-in accounts such as SYSTEM or NETWORK SERVICE report names with the NT
            // AUTHORITY\ prefix. This StartsWith overload compares case-sensitively using the
            // current culture.
            var id = WindowsIdentity.GetCurrent();
            return id.Name.StartsWith("NT AUTHORITY\\");
        }

        /// <summary>
        /// データベースサーバーに対して <see cref="TestDatabaseConnection"/> メソッドで確認可能になるまで待機します。
        /// </summary>
        public bool WaitForDatabaseConnection(int timeout)
        {
            bool initComputerAccount = false;
            bool initCommonLogin = false;
            DatabaseServerType serverType = DatabaseFactory.ServerType;
            DateTime startTime = DateTime.Now;
            TimeSpan elapsed = TimeSpan.Zero;

            // ClientServer starts with the common-login flag set, so it waits only for the
            // built-in login. CloudSql sets both flags, so the loop body runs once without testing
            // anything and the method returns true. Every other server type waits for both the
            // built-in login and integrated security.
            if (serverType == DatabaseServerType.TormetoClientServer || serverType == DatabaseServerType.TormetoCloudSql) {
                initCommonLogin = true;
                if (serverType == DatabaseServerType.TormetoCloudSql) {
                    initComputerAccount = true;
                }
            }

            do {

                // No sleep before the first attempt; each retry then waits two seconds. With
                // timeout 5 and fast tests, attempts run near 0, 2, 4 and 6 seconds, and the loop
                // ends once elapsed exceeds 5 or both flags are true.
                if (elapsed != TimeSpan.Zero)
                    Thread.Sleep(2000);

                // A flag stays true once its test succeeds, so later passes retry only the
                // connection that has not worked yet.
                if (!initComputerAccount) {
                    initComputerAccount = this.TestDatabaseConnection(SetupCertificationMode.UserIdAndPassword);
                }

                if (!initCommonLogin) {
                    initCommonLogin = this.TestDatabaseConnection(SetupCertificationMode.WindowsNtAuthority);
                }

                elapsed = (DateTime.Now - startTime);
            } while (timeout >= elapsed.TotalSeconds && (!initComputerAccount || !initCommonLogin));

            // Reaching here means the time ran out with at least one connection still failing; the
            // error code is MethodCode with 400 appended.
            if (!initComputerAccount || !initCommonLogin) {
                this.BusinessResult.ErrorCode = MethodCode + "400";
                this.BusinessResult.ErrorMessage = "データベースサーバーに対するログインの作成要求がタイムアウトしました。";
                return false;
            }

            return true;
        }

        /// <summary>
        /// mode で指定された方法で製品領域に対して接続を試み、成功したかどうかを返します。
        /// </summary>
        /// <param name="mode">データベースを作成したときに使用した認証モード</param>
        private bool TestDatabaseConnection(SetupCertificationMode mode)
        {
            BusinessBoolResult result = null;
            // Any mode other than the two handled here leaves result null, which makes the method
            // return false.
            if (mode == SetupCertificationMode.WindowsNtAuthority) {

                result = this.m_BCDatabaseManager.TestDatabaseAccess_Internal(true, string.Empty, string.Empty);

            } else {

                if (mode == SetupCertificationMode.UserIdAndPassword) {

                    using (ApplicationConfigReader standardConfig = ApplicationConfigReader.FromServer(m_Context.Session.WebServiceEnvironment)) {
                        result = this.m_BCDatabaseManager.TestDatabaseAccess_Internal(
                            false, standardConfig.BuiltInDatabaseLogin, standardConfig.BuiltInDatabasePassword);
                    }
                }
            }

            if (result != null && result.Status == BusinessStatus.Succeeded && result.BusinessValue) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// <see cref="ReadAppConfiguration"/> で取得した認証方法で製品領域に対して接続を試み、成功したかどうかを返します。
        /// </summary>
        public bool TestDatabaseConnectionSettings()
        {
            bool result = false;

            // Uses the per-product config, replaced by the session's credentials on the cloud
            // server type. Certification types other than Other and Automatic make no connection
            // attempt, so the method returns false.
            using (ApplicationConfigReader appConfig = ApplicationConfigReader.FromServerWithUserSettings(this.AppId, m_Context.Session.WebServiceEnvironment)) {
                BusinessBoolResult connectResult = null;

                string loginName = appConfig.DatabaseLogin;
                string password = appConfig.DatabasePassword;
                var certifyType = appConfig.DatabaseCertification;

                if (DatabaseFactory.ServerType == DatabaseServerType.TormetoCloudSql) {
                    loginName = m_Context.Session.UserId;
                    password = m_Context.Session.Password;
                    certifyType = m_Context.Session.CertifyType;
                }

                if (certifyType == DatabaseCertifyType.Other) {
                    connectResult = this.m_BCDatabaseManager.TestDatabaseAccess_Internal(false, loginName, password);
                } else if (certifyType == DatabaseCertifyType.Automatic) {
                    connectResult = this.m_BCDatabaseManager.TestDatabaseAccess_Internal(true, string.Empty, string.Empty);
                }

                if (connectResult != null && (
                    connectResult.Status == BusinessStatus.Succeeded && connectResult.BusinessValue)) {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// アプリケーションの初期化を開始するときに使用するシステム領域が作成済みかどうかを返します。
        ///
        /// ただし、製品情報がメモリ上に存在するときは作成済みという判定になります。
        /// </summary>
        public bool ExistSystemArea()
        {
            // A loaded PublicSystemInfo short-circuits the check without opening a session.
            // Otherwise the master session is opened for the database lookup and is closed in
            // finally on every path.
            if (this.PublicSystemInfo != null)
                return true;
            try {

                this.m_Context.OpenMasterSession();

                return this.m_BCDatabaseManager.ExistDatabase_Internal(m_Context.SystemAreaName);
            } finally {
                this.m_Context.CloseSession();
            }
        }

        /// <summary>
        /// グローバルな共通システム情報表（ Common_Global_SystemInfo ）が存在しているかどうかを返します。
        /// </summary>
        public bool ExistGlobalSystemInfo()
        {
            try {

                // Unlike ExistPublicSystemInfo, this checks only the global table and does not
                // memoize the answer.
                this.m_Context.OpenSystemSession();

                var existTableCommon = new TORMETO.BaseFramework.DataAccess.Common_Global_SystemInfoGateway().TableName;

                return this.m_BCDatabaseManager.ExistTable_Internal(existTableCommon);

            } finally {
                this.m_Context.CloseSession();
            }
        }

        /// <summary>
        /// システム領域情報がメモリ上または永続化されているかどうかを返します。
        /// </summary>
        public bool ExistPublicSystemInfo()
        {
            if (this.PublicSystemInfo != null)
                return true;

            try {
                this.m_Context.OpenSystemSession();

                if (!this.SystemInfoTableFound.HasValue) {
                    // 共通システム情報に関するテーブルのうち、１つでもなければテーブル作成が完了していないと判定する。

                    List<string> existTableNames = new List<string>();

                    existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_Global_SystemInfoGateway().TableName);
                    existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_Unit_SystemInfoGateway().TableName);
                    existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_App_SystemInfoGateway().TableName);
                    existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_Global_AppUnitMapGateway().TableName);
                    existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_App_EditionInfoGateway().TableName);
                    existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_App_ModuleInfoGateway().TableName);

                    this.SystemInfoTableFound = this.m_BCDatabaseManager.ExistTables_Internal(existTableNames);
                }

                // A memoized false returns false without reading any rows. A true result still
                // requires RetrievePublicSystemInfo to load a row, and that load runs inside the
                // system session opened above, before finally closes it.
                return (this.SystemInfoTableFound != false && this.RetrievePublicSystemInfo());
            } finally {
                this.m_Context.CloseSession();
            }
        }

        /// <summary>
        /// 引数で指定された条件に一致するアプリケーション用システムユーザーが存在するかどうかを返します。
        /// </summary>
        public bool ExistsAppUser(ApplicationCertifyType appCert, AccountUse? accountUse, SystemUserLevel? appUserLevel)
        {
            // The database is consulted only while the table check has failed or no user list is
            // cached. Once a list is cached, calls go straight to the in-memory filter. A failed
            // search leaves the cache null, so the next call searches again.
            if (this.SystemUserTableFound == false || this.SystemUsersCache == null) {

                try {

                    this.m_Context.OpenSystemSession();

                    if (!this.SystemUserTableFound.HasValue) {
                        // Common_Global_SystemUser と Common_App_SystemUser のうち、どちらか１つでもなければテーブル作成が完了していないと判定する。

                        var existTableNames = new List<string>();

                        existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_Global_SystemUserGateway().TableName);
                        existTableNames.Add(new TORMETO.BaseFramework.DataAccess.Common_App_SystemUserGateway().TableName);

                        this.SystemUserTableFound = this.m_BCDatabaseManager.ExistTables_Internal(existTableNames);
                    }

                    if (this.SystemUserTableFound == false) {
                        return false;
                    }

                    if (this.SystemUsersCache == null) {

                        // テーブルは存在するが、共通システムユーザー情報が存在しない可能性がある。
                        var searchCondition = new BECommonSystemUserCondition();
                        searchCondition.AppUserRequired = true;
                        searchCondition.AppId = this.AppId;
                        searchCondition.IgnoreIntegrationUsers = true;
                        searchCondition.IgnoreBuiltinUsers = true;
                        // Reads PublicSystemInfo here, so public system info must already be
                        // loaded, for example by ExistPublicSystemInfo, before the first search
                        // runs.
                        searchCondition.CompatibleVersion = this.PublicSystemInfo.CommonDataVersion;

                        var listResult = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().Find_Internal(searchCondition);
                        if (listResult.Status == BusinessStatus.Succeeded) {
                            this.SystemUsersCache = listResult.Target;
                        }
                    }

                    // An empty result is still kept in the cache, so later calls skip the database
                    // entirely and return false from the filter below.
                    if (this.SystemUsersCache == null || 0 >= this.SystemUsersCache.Count) {
                        return false;
                    }
                } finally {
                    this.m_Context.CloseSession();
                }
            }

            // A null accountUse or appUserLevel drops that criterion. For example, (InAccount,
            // null, AppAdmin) matches any InAccount user whose level is AppAdmin, whatever its
            // account use.
            var userList = this.SystemUsersCache.Where(x => x.AppCertify == appCert);
            if (accountUse != null) {
                userList = userList.Where(x => x.AccountUse == accountUse);
            }
            if (appUserLevel != null) {
                userList = userList.Where(x => x.AppUserLevel == appUserLevel);
            }

            return (0 < userList.Count());
        }

        /// <summary>
        /// Common_Global_SystemInfo テーブルに格納されている共通データベースの（テーブル構成の）バージョンを取得します。
        /// </summary>
        public string GetCommonDataVersion()
        {
            // When the cache is dirty, the value is read from the database and returned even if it
            // is null or empty, but only a non-empty value is cached. An empty table version
            // therefore causes a database read on every call.
            if (s_CommonDataVersionCache.IsDirty) {

                string dbDataVersion = null;

                try {
                    this.m_Context.OpenSystemSession();

                    dbDataVersion = this.m_DataAccess.SelectGlobalSystemDataVersion();
                    if (!string.IsNullOrEmpty(dbDataVersion)) {
                        s_CommonDataVersionCache.SetValue(dbDataVersion);
                    }
                } finally {
                    this.m_Context.CloseSession();
                }

                return dbDataVersion;
            }
            return s_CommonDataVersionCache.Value;
        }

        /// <summary>
        /// システム領域に対する照合順序を取得します。
        /// </summary>
        public DatabaseCollationType GetSystemCollation()
        {
            // A failed lookup yields None instead of an error. Callers pass the result straight
            // into collation-aware string comparisons.
            var collation = DatabaseCollationType.None;

            var result = this.m_BCDatabaseManager.GetDatabaseCollation(m_Context.SystemAreaName);
            if (result.Status == BusinessStatus.Succeeded) {
                collation = result.BusinessValue;
            }
            return collation;
        }

        /// <summary>
        /// インスタンスが利用するデータベース接続情報を、<see cref="BECommonDbConnection"/> 型のインスタンスの値により設定します。
        /// </summary>
        /// <param name="beConnection">データベース接続情報が格納された <see cref="BECommonDbConnection"/> 型のインスタンス。</param>
        public void InitializeCertificationSettings(BECommonDbConnection beConnection)
        {
            // Only the session's server and credentials change here; nothing touches the database.
            // Later sessions opened from this context use the new values.
            if (DatabaseFactory.ServerType == DatabaseServerType.TormetoCloudSql) {
                // SaaS版でデータベースの作成を行うことはできない。
                return;
            }

            // An empty server name keeps whatever server the session already has.
            if (!string.IsNullOrEmpty(beConnection.ServerName)) {
                this.m_Context.Session.ServerName = beConnection.ServerName;
            }

            // Original keeps the session's credentials. WindowsNtAuthority clears them for
            // integrated security. UserIdAndPassword installs the built-in login from the server
            // config. Custom copies the caller's login, password and certify type. Any mode not
            // listed leaves the session untouched.
            switch (beConnection.CertificationMode) {
                case SetupCertificationMode.Original:
                    break;

                case SetupCertificationMode.WindowsNtAuthority:
                    this.m_Context.Session.UserId = string.Empty;
                    this.m_Context.Session.Password = string.Empty;
                    this.m_Context.Session.CertifyType = DatabaseCertifyType.Automatic;
                    break;

                case SetupCertificationMode.UserIdAndPassword:
                    using (ApplicationConfigReader appConfig = ApplicationConfigReader.FromServer(m_Context.Session.WebServiceEnvironment)) {
                        this.m_Context.Session.UserId = appConfig.BuiltInDatabaseLogin;
                        this.m_Context.Session.Password = appConfig.BuiltInDatabasePassword;
                        this.m_Context.Session.CertifyType = DatabaseCertifyType.Other;
                    }
                    break;

                case SetupCertificationMode.Custom:
                    this.m_Context.Session.UserId = beConnection.LoginName;
                    this.m_Context.Session.Password = beConnection.Password;
                    this.m_Context.Session.CertifyType = beConnection.DbCertify;
                    break;
            }
        }

        /// <summary>
        /// データベースサーバーの既定のデータパスを取得できます。
        /// </summary>
        public string GetDefaultDataPath()
        {
            try {

                // The master session is needed because the default data path is a server-level
                // setting; finally closes it even when the query throws.
                this.m_Context.OpenMasterSession();

                var dataAccess = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

                return dataAccess.GetDefaultDataFolderPath();

            } finally {
                this.m_Context.CloseSession();
            }
        }

        /// <summary>
        /// データベースサーバーにシステム領域を作成し、作成されたかどうかを返す。
        /// </summary>
        public bool CreateSystemArea()
        {
            // Name is forced to SystemAreaName whatever the caller set. An existing database is
            // left as it is: the method returns true and SystemAreaCreated stays unchanged.
            this.SetupInfo.Database.Name = this.SystemAreaName;

            if (!this.m_BCDatabaseManager.ExistDatabase_Internal(this.SystemAreaName)) {

                // Without an explicit collation, the new area takes the master database's
                // collation. Failing to read it aborts with suffix 410 before anything is created.
                if (!this.SetupInfo.Database.Collation.HasValue) {
                    var masterDataResult = this.m_BCDatabaseManager.GetDatabaseCollation(DatabaseSession.MasterDatabaseName);
                    if (masterDataResult.Status == BusinessStatus.Failed) {
                        this.BusinessResult.ErrorCode = this.MethodCode + "410";
                        this.BusinessResult.ErrorMessage = "データベースサーバーの管理データベースに対する照合順序の取得に失敗しました。";
                        this.BusinessResult.InnerResult = masterDataResult;
                        return false;
                    }
                    this.SetupInfo.Database.Collation = masterDataResult.BusinessValue;
                }

                var createResult = this.m_BCDatabaseManager.CreateDatabase_Internal(this.SetupInfo.Database);
                if (createResult.Status == BusinessStatus.Failed) {
                    var message = string.Format("システム領域 '{0}' の作成に失敗しました。" + Environment.NewLine + "データを保存するパスが正しいか、ディスクに十分な空き容量があるかを確認してください。", this.SystemAreaName);
                    this.BusinessResult.ErrorCode = this.MethodCode + "411";
                    this.BusinessResult.ErrorMessage = message;
                    this.BusinessResult.InnerResult = createResult;
                    return false;
                }

                this.SystemAreaCreated = true;
            }

            return true;
        }

        /// <summary>
        /// システム領域に対する操作権限を持たせるための共通ログインを作成し、作成されたかどうかを返す。
        /// </summary>
        /// <param name="ignoreDefaultDatabase">既定のデータベースを指定しないかどうかを決める値。</param>
        public bool CreateBuiltInServerLogin(bool ignoreDefaultDatabase)
        {
            // Returns success without creating anything on the cloud server type;
            // ChangeSystemAreaOwner does the same, so the pair is skipped as a unit.
            if (DatabaseFactory.ServerType == DatabaseServerType.TormetoCloudSql) {
                // SaaS版でログインを作成する操作は使用できない。
                return true;
            }

            // ConnectionInfo takes precedence and SetupInfo is used only when it is null. Either
            // one is read here only for IgnorePasswordPolicy.
            BECommonDbConnection beConnection = this.ConnectionInfo;
            if (beConnection == null)
                beConnection = this.SetupInfo;

            // ServerLogin is replaced before the creation attempt. ChangeSystemAreaOwner, which
            // must run after this method, uses this login's name.
            this.ServerLogin = new BEServerLogin();

            using (ApplicationConfigReader standardConfig = ApplicationConfigReader.FromServer(m_Context.Session.WebServiceEnvironment)) {
                this.ServerLogin.Name = standardConfig.BuiltInDatabaseLogin;
                this.ServerLogin.Password = standardConfig.BuiltInDatabasePassword;
            }

            this.ServerLogin.WindowsCertification = false;
            // Passing true leaves the default database empty. Passing false points the login at
            // the system area, which CreateSystemArea creates.
            this.ServerLogin.DefaultDatabase = ((!ignoreDefaultDatabase) ? this.SystemAreaName : string.Empty);
            this.ServerLogin.IsPolicyChecked = (!beConnection.IgnorePasswordPolicy);

            var createResult = this.m_BCDatabaseManager.CreateServerLogin(this.ServerLogin);
            if (createResult.Status == BusinessStatus.Failed) {
                var message = string.Format("データベースに接続するための共通ログイン '{0}' を作成できませんでした。" + Environment.NewLine + "ログインを作成するための権限がないか、現在の環境におけるパスワードのポリシーを満たせなかった可能性があります。", this.ServerLogin.Name);
                this.BusinessResult.ErrorCode = this.MethodCode + "401";
                this.BusinessResult.ErrorMessage = message;
                this.BusinessResult.InnerResult = createResult;
                return false;
            }

            return true;
        }

        /// <summary>
        /// システム領域の所有者を <see cref="ServerLogin"/> プロパティが参照するログインに変更し、変更されたかどうかを返す。
        /// </summary>
        public bool ChangeSystemAreaOwner()
        {
            // Depends on ServerLogin having been set by CreateBuiltInServerLogin; that property is
            // null until that method runs on the same instance.
            if (DatabaseFactory.ServerType == DatabaseServerType.TormetoCloudSql) {
                return true;
            }

            var result = this.m_BCDatabaseManager.ChangeDatabaseOwner_Internal(this.SystemAreaName, this.ServerLogin.Name);
            if (result.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "402";
                this.BusinessResult.ErrorMessage = string.Format("システム領域の所有者を '{0}' に変更できませんでした。", this.ServerLogin.Name);
                this.BusinessResult.InnerResult = result;
                return false;
            }
            return true;
        }

        /// <summary>
        /// アプリケーションを初期化する操作を実行した権限でデータベースサーバーにログインできるようにするための、Windowsユーザーを作成し、作成されたかどうかを返す。
        /// </summary>
        public bool CreateAppAdminServerLogin()
        {
            var beSysAdmin = new BEServerLogin();

            // The login is for the Windows identity running this code, not for the session's
            // configured user.
            beSysAdmin.Name = WindowsIdentity.GetCurrent().Name;
            beSysAdmin.WindowsCertification = true;

            if (string.IsNullOrEmpty(beSysAdmin.Name)) {
                throw new TormetoBCException("システム管理者のWindowsアカウントの取得に失敗しました。");
            }

            // ローカルコンピューターのアカウントの場合は、データベースサーバーのコンピューター名に置き換える。
            string[] windowsUserName = beSysAdmin.Name.Split(new char[] { '\\' });
            if (windowsUserName.Length == 2 && String.Compare(windowsUserName[0], Environment.MachineName, StringComparison.OrdinalIgnoreCase) == 0) {
                BCWindows windowsAccess = new BCWindows() { ServerName = this.m_Context.Session.ServerName };
                string serverComputer = windowsAccess.GetServerComputer_Internal(false);
                beSysAdmin.Name = String.Format("{0}\\{1}", serverComputer, windowsUserName[1]);
            }

            var result = this.m_BCDatabaseManager.CreateServerLogin(beSysAdmin);
            if (result.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "403";
                this.BusinessResult.ErrorMessage = string.Format("データベースに接続するためのWindows認証用ログイン '{0}' を作成できませんでした。", beSysAdmin.Name);
                this.BusinessResult.InnerResult = result;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 共通テーブルとその初期データの作成を実行し、作成されたかどうかを返す。
        /// </summary>
        public bool CreateTablesWithInitialData(bool commonTableOnly)
        {
            // VersionSettings must load here, because its common data version becomes the target
            // version for the common-table scripts.
            this.ReadVersionSettings();

            string scriptVersion = this.VersionSettings.CommonDataVersion;

            string tableVersion = null;

            // The current table version comes from the loaded public info when those tables and
            // rows exist, otherwise from the global table alone. It stays null on a fresh area.
            bool foundTable = this.ExistPublicSystemInfo();
            if (foundTable) {

                tableVersion = this.PublicSystemInfo.CommonDataVersion;

            } else {

                if (this.ExistGlobalSystemInfo()) {
                    tableVersion = this.GetCommonDataVersion();
                }

            }

            var scriptDirectory = Tool.FindScriptDirectory(null);

            var tableCatalogPath = Path.Combine(scriptDirectory, this.SetupInfo.TableCatalogFile);
            var initialDataCatalogPath = Path.Combine(scriptDirectory, this.SetupInfo.InitialDataCatalogFile);

            // Scripts run in a fixed order: common tables first, then their initial data unless
            // commonTableOnly is true, then the product tables if the product catalog file exists.
            // The first failure stops the chain with its own error suffix.
            BusinessResult result = this.m_BCDatabaseManager.ExecuteScriptFiles_Internal(this.SystemAreaName, tableCatalogPath, tableVersion, scriptVersion);
            if (result.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "412";
                this.BusinessResult.ErrorMessage = string.Format("システム領域に共通テーブルを作成するためのカタログファイル '{0}' の実行に失敗しました。", tableCatalogPath);
                this.BusinessResult.InnerResult = result;
                return false;
            }

            if (commonTableOnly) {
                // 共通テーブルの作成のみを要求された場合はここで返る。
                return true;
            }

            result = this.m_BCDatabaseManager.ExecuteScriptFiles_Internal(this.SystemAreaName, initialDataCatalogPath, tableVersion, scriptVersion);
            if (result.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "413";
                this.BusinessResult.ErrorMessage = string.Format("システム領域に共通テーブルの初期データを作成するためのカタログファイル '{0}' の実行に失敗しました。", initialDataCatalogPath);
                this.BusinessResult.InnerResult = result;
                return false;
            }

            // The product catalog file name is built from the format constant and AppId, inside
            // the AppId subfolder of the script directory. Its version pair is SystemDataVersion
            // against the stored AppDataVersion, and the stored version stays null when public
            // info was not found.
            string appTableCatalogPath = Path.Combine(FindAppConfigDirectory(null, this.AppId), String.Format(AppTableCatalogFileNameFormat, this.AppId));
            if (File.Exists(appTableCatalogPath)) {

                string appScriptVersion = this.VersionSettings.SystemDataVersion;

                string appTableVersion = null;
                if (foundTable) {
                    appTableVersion = this.PublicSystemInfo.AppDataVersion;
                }

                result = this.m_BCDatabaseManager.ExecuteScriptFiles_Internal(
                    this.SystemAreaName, appTableCatalogPath, appTableVersion, appScriptVersion);
                if (result.Status == BusinessStatus.Failed) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "414";
                    this.BusinessResult.ErrorMessage = string.Format(
                        "システム領域に製品テーブルを作成するためのカタログファイル '{0}' の実行に失敗しました。",
                        appTableCatalogPath);
                    this.BusinessResult.InnerResult = result;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// システム領域の共通システム情報を作成し、作成されたかどうかを返す。
        /// </summary>
        public bool CreateSystemInfo()
        {
            // Builds a fixed record for the system unit itself rather than for a product. Zero log
            // limits and empty versions are stored exactly as given.
            BECommonSystemInfo beSystemInfo = new BECommonSystemInfo();

            beSystemInfo.UnitId = "SystemUnit";
            beSystemInfo.AppId = "System";
            beSystemInfo.AppName = "システム領域";
            beSystemInfo.AppProgramVersion = string.Empty;
            beSystemInfo.AppDataVersion = string.Empty;
            beSystemInfo.SystemOpLogLimit = 0;
            beSystemInfo.AreaOpLogLimit = 0;

            // The data folder is the directory part of the system area's file path, so a file path
            // of D:\Data\x.mdf gives D:\Data.
            BusinessStringResult dbFileResult = this.m_BCDatabaseManager.GetDatabaseFilePath_Internal(this.SystemAreaName);
            if (dbFileResult.Status == BusinessStatus.Succeeded) {
                beSystemInfo.DataFolderPath = Path.GetDirectoryName(dbFileResult.BusinessValue);
            } else {
                this.BusinessResult.ErrorCode = this.MethodCode + "416";
                this.BusinessResult.ErrorMessage = "システム領域に対するデータフォルダパスの取得に失敗しました。";
                this.BusinessResult.InnerResult = dbFileResult;
                return false;
            }

            try {
                this.m_Context.OpenSystemSession();

                // Only the cloud server type switches to AdminConsole. Every other type writes
                // whatever SystemOperation a new entity starts with, and that value is stored
                // before the core insert runs.
                if (DatabaseFactory.ServerType == DatabaseServerType.TormetoCloudSql) {
                    beSystemInfo.SystemOperation = SystemOperationType.AdminConsole;
                }

                this.m_DataAccess.UpdateGlobalSystemOperation(beSystemInfo.SystemOperation);

                this.CreateSystemInfoCore(beSystemInfo, "システム領域情報");
            } finally {
                // CreateSystemInfoCore may set the session UnitId when it inserts the unit-app
                // mapping. It is cleared here after the session closes, so later steps do not stay
                // bound to the system unit.
                this.m_Context.CloseSession();
                this.m_Context.Session.UnsafeClearUnitId();
            }

            return true;
        }

        /// <summary>
        /// システム領域に製品のアプリケーション情報の格納を行い、格納されたかどうかを返す。
        /// </summary>
        public bool CreateAppSystemInfo()
        {
            // Takes the caller's InitInfo.SystemInfo and fills in AppId, both versions, the data
            // folder and the display name before storing it. RetrievePublicSystemInfo is called
            // first so the stored versions can be compared.
            this.ReadVersionSettings();

            this.RetrievePublicSystemInfo();

            BECommonSystemInfo beSystemInfo = this.InitInfo.SystemInfo;
            string verAppProgram = VersionSettings.ProgramVersion;
            string verAppData = VersionSettings.SystemDataVersion;

            beSystemInfo.AppId = AppId;

            string programVersion;
            string dataVersion;
            // Each stored version is kept when it is newer than the file's. For example, stored
            // 2.1 with file 2.0 keeps 2.1, while stored 2.0 with file 2.1 writes 2.1. With no
            // stored info, the file versions are used as they are.
            if (this.PublicSystemInfo != null) {
                // 登録済みのバージョンが新しい場合は、古いバージョンで上書きしない。
                programVersion = this.PublicSystemInfo.AppProgramVersion;
                dataVersion = this.PublicSystemInfo.AppDataVersion;
                if (VersionSettings.Compare(programVersion, verAppProgram) < 0) {
                    programVersion = verAppProgram;
                }
                if (VersionSettings.Compare(dataVersion, verAppData) < 0) {
                    dataVersion = verAppData;
                }
            } else {
                programVersion = verAppProgram;
                dataVersion = verAppData;
            }
            beSystemInfo.AppProgramVersion = programVersion;
            beSystemInfo.AppDataVersion = dataVersion;

            // A data folder supplied by the caller wins; the system area's file directory is used
            // only when it is empty.
            if (string.IsNullOrEmpty(beSystemInfo.DataFolderPath)) {
                BusinessStringResult dbFileResult = this.m_BCDatabaseManager.GetDatabaseFilePath_Internal(this.m_Context.SystemAreaName);
                if (dbFileResult.Status == BusinessStatus.Succeeded) {
                    beSystemInfo.DataFolderPath = Path.GetDirectoryName(dbFileResult.BusinessValue);
                } else {
                    this.BusinessResult.ErrorCode = this.MethodCode + "416";
                    this.BusinessResult.ErrorMessage = "システム領域に対するデータフォルダパスの取得に失敗しました。";
                    this.BusinessResult.InnerResult = dbFileResult;
                    return false;
                }
            }

            // メニュー設定情報のアプリケーション表示名を取得
            string edition = null;
            // In a multi-product setup, the edition passed to the menu reader comes from the
            // license config for the current alias. Otherwise edition stays null. An empty
            // application name aborts with an exception.
            bool isMulti = IsMulti(out var aliasName);
            if (isMulti) {
                var plconfig = new TormetoLicenseConfig(this.AppId, "Multi");
                plconfig.TryGetSetupMode(aliasName, ref edition);
            }
            var appName = TORMETO.BaseFramework.Menu.MenuConfigReader.GetApplicationName(this.AppId, aliasName, isMulti, edition);
            if (string.IsNullOrEmpty(appName))
                throw new TormetoBCException("メニュー設定情報のアプリケーション表示名が空の文字列にすることはできません。");
            beSystemInfo.AppName = appName;

            this.CreateSystemInfoCore(beSystemInfo, "アプリケーション情報");

            return true;
        }

        /// <summary>
        /// Upserts three rows: unit info keyed by UnitId, app info keyed by AppId, and the
        /// unit-to-app mapping. It then invalidates the system-info caches. The caller must already
        /// have a system session open.
        /// </summary>
        private void CreateSystemInfoCore(BECommonSystemInfo beSystemInfo, string target)
        {
            bool needsUpdate = false;
            // Existing rows are updated only when someone is logged on. A setup run with no log-on
            // user inserts missing rows but never overwrites rows that are present.
            if (!string.IsNullOrEmpty(this.m_Context.LogOnUserId)) {
                needsUpdate = true;
            }

            int regInfoCount = this.m_DataAccess.SelectCountUnitSystemInfo(beSystemInfo.UnitId);
            // Zero rows means insert, exactly one means update (subject to needsUpdate), and two
            // or more are left untouched. The app-info row below follows the same rule.
            if (regInfoCount == 0) {
                this.m_DataAccess.InsertUnitSystemInfo(beSystemInfo);
            } else {
                if (regInfoCount == 1) {
                    if (needsUpdate) {
                        this.m_DataAccess.UpdateUnitSystemInfo(beSystemInfo);
                    }
                }
            }

            int regAppInfoCount = this.m_DataAccess.SelectCountAppSystemInfo(beSystemInfo.AppId);
            if (regAppInfoCount == 0) {
                this.m_DataAccess.InsertAppSystemInfo(beSystemInfo);
            } else {
                if (regAppInfoCount == 1) {
                    if (needsUpdate) {
                        this.m_DataAccess.UpdateAppSystemInfo(beSystemInfo);
                    }
                }
            }

            // The session UnitId is set only when the mapping is newly inserted, which is why
            // CreateSystemInfo clears it afterwards.
            if (m_DataAccess.SelectCountUnitAppMap(beSystemInfo.UnitId, beSystemInfo.AppId) == 0) {
                this.m_DataAccess.InsertUnitAppMap(beSystemInfo);
                this.m_Context.Session.UnitId = beSystemInfo.UnitId;
            }

            SetSystemInfoCacheDirty();
        }

        /// <summary>
        /// システム領域に共通データ領域情報の格納を行い、格納されたかどうかを返す。
        /// </summary>
        public bool CreateSystemDataAreaInfo()
        {
            // Creates the data area info for the system area, then raises the stored common data
            // version if needed, all inside one system session.
            this.ReadVersionSettings();

            try {
                this.m_Context.OpenSystemSession();

                string currentDataVersion = this.VersionSettings.CommonDataVersion;
                string dbDataVersion = this.m_DataAccess.SelectGlobalSystemDataVersion();

                BCCommonDataArea bcCommonDataArea = new BCCommonDataArea();
                if (!bcCommonDataArea.CreateSystemAreaInfo_Internal(currentDataVersion)) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "417";
                    this.BusinessResult.ErrorMessage = "システム領域に対するデータ領域情報の作成に失敗しました。";
                    return false;
                }

                // The stored version is raised only when it is absent or lower. For example,
                // stored 1.2 with file 1.3 writes 1.3, while stored 1.4 with file 1.3 keeps 1.4.
                // Writing also dirties the data-version cache.
                if (dbDataVersion == null || VersionSettings.Compare(dbDataVersion, currentDataVersion) < 0) {
                    this.m_DataAccess.UpdateGlobalSystemDataVersion(currentDataVersion);

                    SetSystemInfoCacheDirty();
                    s_CommonDataVersionCache.SetDirty();
                }
            } finally {
                this.m_Context.CloseSession();
            }

            return true;
        }

        /// <summary>
        /// クラウド版の管理用データベースの作成を行い、作成されたかどうかを返す。該当しない場合は常に true を返す。
        /// </summary>
        public bool CreateOperationArea()
        {
            // This compares the data-access factory's server type, not DatabaseFactory's as the
            // other cloud checks do. Non-cloud setups always succeed here.
            if (DACommonFactory.Instance.ServerType != DatabaseServerType.TormetoCloudSql) {
                return true;
            }

            // When the operation catalog file is absent, the method returns true without creating
            // the area.
            var operationPath = Path.Combine(Tool.FindScriptDirectory(null), this.AppId, "TORMETO." + this.AppId + ".Operation.scripts.xml");
            if (File.Exists(operationPath)) {

                var scriptCreator = new ScriptingAreaCreator("TormetoOp");
                try {
                    scriptCreator.CreateArea();
                    scriptCreator.CreateByCatalog(operationPath, null, null);
                } catch (TormetoBusinessException ex) {
                    this.BusinessResult.ErrorCode = this.MethodCode + ex.Result.ErrorCode;
                    this.BusinessResult.ErrorMessage = ex.Result.ErrorMessage;
                    this.BusinessResult.InnerResult = ex.Result.InnerResult;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// システム領域が作成された場合、その操作履歴を格納し、格納されたかどうかを返す。
        /// </summary>
        public bool WriteSystemAreaCreatedLog()
        {
            // Nothing is logged unless this same instance created the area in CreateSystemArea
            // earlier in the run.
            if (!this.SystemAreaCreated.HasValue || this.SystemAreaCreated.Value == false) {
                return true;
            }

            // A fixed pseudo user and the setup's unit, program and computer name are put on the
            // session so the log entry is attributed to the initialization run.
            m_Context.Session.SetLogOnInfo("@@SystemInit", null);
            m_Context.Session.UnitId = this.SetupInfo.UnitId;
            var callerId = new CallerIdSettings();
            callerId["ProgramId"] = this.SetupInfo.ProgramId;
            callerId["AdhocProgramName"] = this.SetupInfo.ProgramName;
            callerId["ComputerName"] = this.SetupInfo.ComputerName;

            m_Context.Session.CallerId = callerId.ToString();

            var beCurrentOpLog = new BEOperationLog();
            beCurrentOpLog.Level = OperationLogLevel.Normal;
            beCurrentOpLog.Type = OperationLogType.Advanced;

            beCurrentOpLog.Summary = string.Format("システム領域[{0}]を作成", this.SystemAreaName);
            var bcOpLog = new BCOperationLog();

            bcOpLog.EntryForSystem(beCurrentOpLog);
            // The system unit was set only to write this entry; as after CreateSystemInfo, the
            // next caller takes the unit of its application from the mapping.
            m_Context.Session.UnsafeClearUnitId();

            return true;
        }

        /// <summary>
        /// アプリケーションにおける最初のシステム管理者を共通データベースに格納し、格納されたかどうかを返す。
        ///
        /// 指定されたユーザーが存在しなかった場合、新たに作成して管理者権限をもたせる。
        /// </summary>
        public bool CreateFirstAppAdminUser()
        {
            // The outcome depends on two facts: whether an AppAdmin already exists and whether
            // InitInfo declares one. None and not declared throws. Existing and declared fails
            // with 419. Declared with none existing grants or creates the admin. Existing and not
            // declared returns true with no change.
            BECommonSystemInfo beSystemInfo = this.InitInfo.SystemInfo;

            IBCCommonSystemUserInternal bcSystemUser = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal();

            var condition = new BECommonSystemUserCondition();
            condition.AppCertify = beSystemInfo.AppCertify;
            condition.IgnoreBuiltinUsers = true;
            BusinessEntityResult<List<BECommonSystemUser>> listResult = bcSystemUser.Find_Internal(condition);
            if (listResult.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "418";
                this.BusinessResult.ErrorMessage = "アプリケーションの初期化によるシステムユーザー一覧の取得に失敗しました。";
                this.BusinessResult.InnerResult = listResult;
                return false;
            }

            List<BECommonSystemUser> systemUsers = listResult.Target;

            bool adminExists = systemUsers.Exists(user => user.AppUserLevel == SystemUserLevel.AppAdmin);
            if (!adminExists && !this.InitInfo.AdminDeclared) {
                throw new TormetoBCException("このアプリケーションにおける最初のシステム管理者が指定されていません。");
            } else if (adminExists && this.InitInfo.AdminDeclared) {
                this.BusinessResult.ErrorCode = this.MethodCode + "419";
                this.BusinessResult.ErrorMessage = "このアプリケーションにおける最初のシステム管理者は既に登録されています。";
                return false;
            } else if (this.InitInfo.AdminDeclared) {

                BusinessResult<DatabaseCollationType> collationResult = this.m_BCDatabaseManager.GetDatabaseCollation(this.m_Context.SystemAreaName);
                if (collationResult.Status == BusinessStatus.Failed) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "420";
                    this.BusinessResult.ErrorMessage = "データベースサーバーのシステム領域に対する照合順序の取得に失敗しました。";
                    this.BusinessResult.InnerResult = collationResult;
                    return false;
                }

                BECommonSystemUser beAdminUser = this.InitInfo.FirstAdminUser;
                DatabaseCollationType collation = collationResult.BusinessValue;

                // The declared user is normalized by ReplaceDomainIfLocalUser before matching.
                // Matching uses the system area's collation, so case rules follow the database.
                beAdminUser.ReplaceDomainIfLocalUser(null);
                // A user already stored under the same ID is granted admin rights; otherwise a new
                // admin user is created. Each path has its own error suffix.
                if (systemUsers.Exists(beSystemUser => beSystemUser.EqualsUserId(beAdminUser, collation))) {
                    BusinessResult grantResult = bcSystemUser.GrantAdmin_Internal(beAdminUser);
                    if (grantResult.Status == BusinessStatus.Failed) {
                        this.BusinessResult.ErrorCode = this.MethodCode + "421";
                        this.BusinessResult.ErrorMessage = string.Format("このアプリケーションにおける最初のシステム管理者 '{0}' へ権限を付与できませんでした。", beAdminUser.UserId);
                        this.BusinessResult.InnerResult = grantResult;
                        return false;
                    }

                } else {
                    BusinessEntityResult<BECommonSystemUser> createResult = bcSystemUser.CreateAdmin_Internal(beAdminUser);
                    if (createResult.Status == BusinessStatus.Failed) {
                        this.BusinessResult.ErrorCode = this.MethodCode + "422";
                        this.BusinessResult.ErrorMessage = string.Format("このアプリケーションにおける最初のシステム管理者 '{0}' を作成できませんでした。", beAdminUser.UserId);
                        this.BusinessResult.InnerResult = createResult;
                        return false;
                    }
                }

                // After success the session logs on as the new admin against the system area, so
                // later steps in the run act as that user.
                this.m_Context.Session.SetLogOnInfo(beAdminUser.UserId, this.m_Context.SystemAreaName);
            }

            return true;
        }

        /// <summary>
        /// 組み込みユーザーの作成を実行し、作成されたかどうかを返す。作成対象が存在しない場合は常に true を返す。
        /// </summary>
        public bool CreateBuiltinUsers()
        {
            IBCCommonSystemUserInternal bcSystemUser = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal();

            // Stops at the first failure. Built-in users created before that point stay in place.
            foreach (string builtinUserId in BECommonSystemUser.FindBuiltinUserIds()) {
                var createResult = bcSystemUser.CreateBuiltin_Internal(builtinUserId);
                if (createResult.Status == BusinessStatus.Failed) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "425";
                    this.BusinessResult.ErrorMessage = string.Format("組み込みユーザー '{0}' を作成できませんでした。", builtinUserId);
                    this.BusinessResult.InnerResult = createResult;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 共通データベースのバージョンを変更し、変更されたかどうかを返す。
        /// </summary>
        public bool UpdateCommonDataVersion()
        {
            bool modified = false;
            if (this.VersionSettings != null) {
                string toVersion = this.VersionSettings.CommonDataVersion;
                string fromVersion = this.PublicSystemInfo.CommonDataVersion;

                // 現在は常に更新無し。

                VersionSettings.Compare(toVersion, fromVersion);
            }
            return modified;
        }

        /// <summary>
        /// 共通データベースの自動クローズを無効にする。
        /// </summary>
        public void DisableAutoClose()
        {
            // The system area is always set to the disabled value. Data areas get 1 when the
            // common profile's AutoClose entry is true, otherwise 0.
            var manager = new BCDatabaseManager();

            const string AutoCloseKey = "AutoClose";
            const int disabled = 0;
            var setValue = disabled;

            using (var userSetting = ProfileSettings.CreateCommonProfile(this.m_Context.AppId)) {
                bool v = false;
                v = userSetting.Sections["DatabaseOption"].Entries["AutoClose"].GetBool(v);

                if (v) {
                    setValue = 1; // 共通データベースは常に無効にし、データ領域のみ設定値に従う。
                }
            }

            // Data areas are configured only after the system area succeeds, and the loop stops at
            // the first failing data area. No failure is reported to BusinessResult, and the
            // method returns nothing.
            var baseResult = manager.ConfigureDatabase_Internal(m_Context.SystemAreaName, AutoCloseKey, disabled);
            if (baseResult.Status == BusinessStatus.Succeeded) {

                foreach (BECommonDataArea dataArea in new BCCommonDataArea().GetAll_Internal(null)) {
                    var dataAreaResult = manager.ConfigureDatabase_Internal(dataArea.Name, AutoCloseKey, setValue);
                    if (dataAreaResult.Status == BusinessStatus.Failed) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 共通データベースのアプリケーションプログラムのバージョンを変更し、変更されたかどうかを返す。
        /// </summary>
        public bool UpdateAppProgramVersion()
        {
            // PublicSystemInfo must be loaded whenever VersionSettings is set, since its stored
            // version is read without a null check.
            bool modified = false;
            if (this.VersionSettings != null) {
                string newVersion = this.VersionSettings.ProgramVersion;
                string oldVersion = this.PublicSystemInfo.AppProgramVersion;

                // Writes only when the file version is strictly newer, such as 3.2 over a stored
                // 3.1. The in-memory PublicSystemInfo is updated too, so callers of this instance
                // see the new version without reloading.
                if (0 < VersionSettings.Compare(newVersion, oldVersion)) {
                    this.m_DataAccess.UpdateAppSystemProgramVersion(this.AppId, newVersion);

                    SetSystemInfoCacheDirty();

                    this.PublicSystemInfo.AppProgramVersion = newVersion;
                    modified = true;
                }
            }
            return modified;
        }

        /// <summary>
        /// 共通データベースのアプリケーションデータのバージョンを変更し、変更されたかどうかを返す。
        /// </summary>
        public bool UpdateAppDataVersion()
        {
            bool modified = false;
            if (this.VersionSettings != null) {
                string toVersion = this.VersionSettings.SystemDataVersion;
                string fromVersion = this.PublicSystemInfo.AppDataVersion;

                // 現在は常に更新無し。

                VersionSettings.Compare(toVersion, fromVersion);
            }
            return modified;
        }
        #endregion

        #region 共通システムの保守操作に関するメソッド

        /// <summary>
        /// システム設定情報に、セキュリティポリシーおよび利用可能な機能を制御するオプションの値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="beSystemUserPolicy">セキュリティポリシーおよび利用可能な機能を制御するオプションの値が格納された <see cref="BECommonSystemUserPolicy"/> 型のインスタンス。</param>
        public bool ModifySystemUserPolicy(BECommonSystemUserPolicy beSystemUserPolicy)
        {
            // The old policy is captured from SystemInfo before SetToSystemInfo overwrites it, so
            // the log can show old and new values side by side.
            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            BECommonSystemUserPolicy beOldSystemUserPolicy = BECommonSystemUserPolicy.CreateFromSystemInfo(this.SystemInfo);

            beSystemUserPolicy.SetToSystemInfo(this.SystemInfo);
            // The update must affect exactly one row. Any other count returns false without
            // dirtying the caches or writing log details.
            if (this.m_DataAccess.UpdateGlobalSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            // Formats each changed field for the operation log. A positive length, day count or
            // lockout count gets a unit suffix, while 0 or less shows the disabled text; for
            // example, 8 becomes 8 with the character-count suffix. Fields not listed here produce
            // an empty string.
            this.m_Context.CurrentOpLog.ConvertToDetailValue += (prop, value) => {
                if (prop.Name == "PasswordMinimumLength") {
                    return ((short)value > 0) ? string.Format("{0}文字以上", value) : "無効";
                }
                if (prop.Name == "PasswordAvailableDays") {
                    return ((short)value > 0) ? string.Format("{0}日", value) : "無効";
                }
                if (prop.Name == "LockoutCount") {
                    return ((short)value > 0) ? string.Format("{0}回", value) : "無効";
                }
                if (prop.Name == "PasswordComplexTypes") {
                    if ((PasswordComplexTypes)value == PasswordComplexTypes.None) {
                        return "無効";
                    }
                    List<string> names = BECommonSystemUserPolicy.GetPasswordComplexTypeNames((PasswordComplexTypes)value);
                    return string.Join(", ", names);
                }
                if (prop.Name == "MailServiceUseStatus") {
                    return Tool.GetEnumFieldText((MailServiceUseStatus)value);
                }
                if (prop.Name == "PasswordStrength") {
                    return Tool.GetEnumFieldText((PasswordStrengthType)value);
                }

                return string.Empty;
            };

            this.m_Context.CurrentOpLog.SetDetailsByEntity(beOldSystemUserPolicy, beSystemUserPolicy);

            return true;
        }

        /// <summary>
        /// システム設定情報にログオンユーザーの入力形式を示すオプションの値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="logOnStyle">ログオンユーザーの入力形式を表す <see cref="LogOnUserInputType"/> 型の値。</param>
        public bool ModifyLogOnUserInputType(LogOnUserInputType logOnStyle)
        {
            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            // The log-on style lives in the app-level row, so UpdateAppSystemInfo is used. A log
            // detail is added only when the value actually changes.
            LogOnUserInputType oldStyle = this.SystemInfo.LogOnStyle;
            this.SystemInfo.LogOnStyle = logOnStyle;

            if (this.m_DataAccess.UpdateAppSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            if (oldStyle != logOnStyle) {
                this.m_Context.CurrentOpLog.AddDetailValue("ログオン形式", oldStyle, logOnStyle);
            }

            return true;
        }

        /// <summary>
        /// システム情報にプログラムバージョンの更新条件を示すオプションの値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="versionUpAuthority">プログラムバージョンの管理方法を表す <see cref="ProgramVersionUpdateAuthority"/> 型の値。</param>
        public bool ModifyProgramVersionUpdateAuthority(ProgramVersionUpdateAuthority versionUpAuthority)
        {
            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            // Same pattern as the log-on style: app-level row, exactly one updated row required,
            // and a log detail only on change.
            ProgramVersionUpdateAuthority oldAuth = this.SystemInfo.AppProgramVersionUpdateAuthority;
            this.SystemInfo.AppProgramVersionUpdateAuthority = versionUpAuthority;

            if (this.m_DataAccess.UpdateAppSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            if (oldAuth != versionUpAuthority) {
                this.m_Context.CurrentOpLog.AddDetailValue("プログラムバージョンの管理方法", oldAuth, versionUpAuthority);
            }

            return true;
        }

        /// <summary>
        /// 共通システム情報に操作履歴の上限値の情報を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="systemLimit">システム操作履歴表に残す操作履歴の行数の上限。</param>
        /// <param name="areaLimit">操作履歴表に残す行数の上限。</param>
        /// <param name="noticeTarget">操作履歴情報が上限値に達したときにユーザーに対する通知のしかたを表す <see cref="OperationLogNoticeTarget"/> 型の値。</param>
        public bool ModifyOperationLogLimit(int systemLimit, int areaLimit, OperationLogNoticeTarget noticeTarget)
        {
            // A negative limit means keep the current value. When both are negative, the method
            // returns true without touching anything, even if noticeTarget differs from the stored
            // value.
            if (systemLimit < 0 && areaLimit < 0) {
                return true;
            }

            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            int oldSystemLimit = this.SystemInfo.SystemOpLogLimit;
            int oldAreaLimit = this.SystemInfo.AreaOpLogLimit;
            OperationLogNoticeTarget oldNoticeTarget = this.SystemInfo.OpLogNotice;

            if (0 <= systemLimit) {
                this.SystemInfo.SystemOpLogLimit = systemLimit;
            }
            if (0 <= areaLimit) {
                this.SystemInfo.AreaOpLogLimit = areaLimit;
            }

            // The notice target is always stored once at least one limit is being set, and it goes
            // to the unit-level row along with the limits.
            this.SystemInfo.OpLogNotice = noticeTarget;

            if (this.m_DataAccess.UpdateUnitSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            // Turns a limit into display text: 0 means unlimited, three common values get fixed
            // wording, and any other number, such as 20000, is shown as the count followed by the
            // unit suffix.
            Func<int, string> convert = (limit) => {
                switch (limit) {
                    case 0:     return "無制限";
                    case 10000: return "1万件";
                    case 50000: return "5万件";
                    case 100000:return "10万件";
                }

                return string.Format("{0}件", limit);
            };

            // A limit is logged only when it was applied (not negative) and differs from the old
            // value.
            if (0 <= systemLimit && oldSystemLimit != systemLimit) {
                this.m_Context.CurrentOpLog.AddDetailValue("システム履歴の上限値", convert(oldSystemLimit), convert(systemLimit));
            }
            if (0 <= areaLimit && oldAreaLimit != areaLimit) {
                this.m_Context.CurrentOpLog.AddDetailValue("操作履歴の上限値", convert(oldAreaLimit), convert(areaLimit));
            }
            if (oldNoticeTarget != noticeTarget) {
                this.m_Context.CurrentOpLog.AddDetailValue("上限通知の対象ユーザー", oldNoticeTarget, noticeTarget);
            }

            return true;
        }

        /// <summary>
        /// 共通システム情報にシステム管理者の権限を示すオプションの値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="sysAdminAuth">システム管理者の権限を示す値。</param>
        public bool ModifySystemAdminAuthority(SystemAdminAuthority sysAdminAuth)
        {
            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            SystemAdminAuthority oldAuth = this.SystemInfo.SystemAdminAuthority;

            // Moving from None back to Full is refused with suffix 500. Every other transition,
            // including Full to None, is allowed.
            if (oldAuth == SystemAdminAuthority.None && sysAdminAuth == SystemAdminAuthority.Full) {
                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                this.BusinessResult.ErrorMessage = "システム管理者の権限を「無制限」に戻すことはできません。";
                return false;
            }

            this.SystemInfo.SystemAdminAuthority = sysAdminAuth;

            if (this.m_DataAccess.UpdateAppSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            if (oldAuth != sysAdminAuth) {
                // A change to administrator authority raises the current operation log entry to
                // Important before the detail is added.
                this.m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                this.m_Context.CurrentOpLog.AddDetailValue("システム管理者の権限", oldAuth, sysAdminAuth);
            }

            return true;
        }

        /// <summary>
        /// 共通システム情報にデータフォルダパスを示す値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="dataFolderPath">新しいデータフォルダパスを示す文字列。</param>
        public bool ModifyDataFolderPath(string dataFolderPath)
        {
            // An empty path is a no-op that still reports success.
            if (string.IsNullOrEmpty(dataFolderPath)) {
                return true;
            }

            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            string oldPath = this.SystemInfo.DataFolderPath;
            this.SystemInfo.DataFolderPath = dataFolderPath;

            if (this.m_DataAccess.UpdateUnitSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            // The change is logged only when an old path existed, so setting a path for the first
            // time adds no detail.
            if (!string.IsNullOrEmpty(oldPath) && oldPath != dataFolderPath) {
                this.m_Context.CurrentOpLog.AddDetailValue("物理データパス", oldPath, dataFolderPath);
            }

            return true;
        }

        /// <summary>
        /// 共通エディション情報または共通モジュール情報にライセンスキーおよび追加ライセンスキーを格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="module">モジュールを示す文字列。エディション情報を対象とする場合は空の文字列を指定。</param>
        /// <param name="licenseKey">ライセンスキーの文字列。</param>
        /// <param name="beOptionLicenses">追加ライセンスキーを含んだ<see cref="BECommonOptionLicense"/>型のコレクション。</param>
        public bool ModifyLicenseKey(string module, string licenseKey, List<BECommonOptionLicense> beOptionLicenses = null)
        {
            // Without an application alias on the session, nothing is changed and true is
            // returned.
            if (string.IsNullOrEmpty(this.m_Context.Session.AppAlias)) {
                return true;
            }

            int modified = 0;

            string oldLicenseKey = "";
            string moduleCaption = null;

            var beOptionLicenseChanges = new List<OptionLicenseChangeset>();

            // An empty module targets the edition row for AppId and AppAlias; otherwise the single
            // module row for that module is targeted.
            if (string.IsNullOrEmpty(module)) {

                List<BECommonEditionInfo> editions = this.m_DataAccess.SelectAppEditions(this.AppId, this.AppAlias);
                // Exactly one matching row is required. Zero or several leave modified at 0, so
                // the method returns false.
                if (editions != null && editions.Count == 1) {
                    oldLicenseKey = editions[0].License;

                    // An edition carrying the ModuleRequired option keeps its main license key,
                    // but its option license keys below are still updated.
                    if (!editions[0].ContainsOption("ModuleRequired")) {
                        editions[0].License = licenseKey;
                        editions[0].ValidateLicense();
                    }

                    if (beOptionLicenses != null) {
                        foreach (var beOptionLicense in beOptionLicenses) {
                            var index = beOptionLicense.Index;
                            // An option entry is applied only when its index exists both in the
                            // template list and on the stored row. Unknown indexes are skipped
                            // silently and are not logged.
                            var template = BECommonEditionInfo.OptionLicenseTemplates.FirstOrDefault(x => x.Index == index);
                            var current = editions[0].OptionLicenses.FirstOrDefault(x => x.Index == index);
                            if (template != null && current != null) {
                                var oldLicense = current.License;
                                current.License = beOptionLicense.License;
                                editions[0].ValidateOptionLicense(index);

                                var change = new OptionLicenseChangeset() { Name = template.OptionName, OldLicenseKey = oldLicense, NewLicenseKey = beOptionLicense.License };
                                beOptionLicenseChanges.Add(change);
                            }
                        }
                    }

                    modified = this.m_DataAccess.UpdateAppEditions(this.AppId, editions);
                }

            } else {

                List<BECommonModuleInfo> modules = this.m_DataAccess.SelectAppModules(this.AppId, this.AppAlias, module);
                if (modules != null && modules.Count == 1) {
                    oldLicenseKey = modules[0].License;

                    // The module's display caption is used only to label the log entry. It falls
                    // back to the module name.
                    moduleCaption = this.GetModuleCaption(module);

                    modules[0].License = licenseKey;
                    modules[0].ValidateLicense();

                    if (beOptionLicenses != null) {
                        foreach (var beOptionLicense in beOptionLicenses) {
                            var index = beOptionLicense.Index;
                            var template = BECommonEditionInfo.ModuleOptionLicenseTemplates[module].FirstOrDefault(x => x.Index == index);
                            var current = modules[0].OptionLicenses.FirstOrDefault(x => x.Index == index);
                            if (template != null && current != null) {
                                var oldLicense = current.License;
                                current.License = beOptionLicense.License;
                                modules[0].ValidateOptionLicense(index);

                                var change = new OptionLicenseChangeset() { Name = template.OptionName, OldLicenseKey = oldLicense, NewLicenseKey = beOptionLicense.License };
                                beOptionLicenseChanges.Add(change);
                            }
                        }
                    }

                    modified = this.m_DataAccess.UpdateAppModules(this.AppId, modules);
                }

            }

            // modified is the row count returned by the update, and anything but 1 is a failure.
            if (modified != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            // The main key is logged as Important only when it changed. For a module, the caption
            // is appended in parentheses to the entry name.
            if (oldLicenseKey != licenseKey) {
                string entryName = "ライセンスキー";
                if (!string.IsNullOrEmpty(moduleCaption)) {
                    entryName = string.Format("{0}({1})", entryName, moduleCaption);
                }

                this.m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                this.m_Context.CurrentOpLog.AddDetailValue(entryName, oldLicenseKey, licenseKey);
            }

            // Only option keys whose old and new values differ are logged, each under its
            // template's option name.
            foreach (var beOptionLicenseChange in beOptionLicenseChanges.Where(x => x.OldLicenseKey != x.NewLicenseKey)) {
                string entryName = string.Format("追加ライセンスキー({0})", beOptionLicenseChange.Name);

                this.m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                this.m_Context.CurrentOpLog.AddDetailValue(entryName, beOptionLicenseChange.OldLicenseKey, beOptionLicenseChange.NewLicenseKey);
            }

            return true;
        }

        /// <summary>
        /// 共通システム情報にワンタイムパスワード認証を有効にするかどうかのオプションの値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="multiFactorAuth">ワンタイムパスワード認証のサービスを示す値。</param>
        /// <param name="oneTimePasswordRequired">ワンタイムパスワードの利用条件を示す値。</param>
        public bool ModifyMultiFactorAuthService(MultiFactorAuthService multiFactorAuth, OneTimePasswordRequired oneTimePasswordRequired)
        {
            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            var oldMultiFactorAuth = this.SystemInfo.MultiFactorAuth;
            var oldOneTimePasswordRequired = this.SystemInfo.OneTimePasswordRequired;

            // The service is always stored. The one-time-password requirement is stored only for
            // the service value checked below, and for any other service the
            // oneTimePasswordRequired argument is ignored.
            this.SystemInfo.MultiFactorAuth = multiFactorAuth;
            if (multiFactorAuth == MultiFactorAuthService.RsaSecurId) {

                // For that service, the per-user usage flags are reset in bulk before the system
                // row is written. If the reset fails, it stops with suffix 470 and nothing is
                // stored.
                var resultOfUserUse = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().BatchModifyOtpUseDisabled_Internal();
                if (resultOfUserUse.Status == BusinessStatus.Failed) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "470";
                    this.BusinessResult.ErrorMessage = "製品別システムユーザーのRSA SecurID サービス利用区分の更新に失敗しました。";
                    this.BusinessResult.InnerResult = resultOfUserUse;
                    return false;
                }

                this.SystemInfo.OneTimePasswordRequired = oneTimePasswordRequired;
            }

            if (this.m_DataAccess.UpdateAppSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            if (oldMultiFactorAuth != multiFactorAuth) {
                var oldText = Tool.GetEnumFieldText(oldMultiFactorAuth);
                var newText = Tool.GetEnumFieldText(multiFactorAuth);
                this.m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                this.m_Context.CurrentOpLog.AddDetailValue("ワンタイムパスワード認証", oldText, newText);
            }
            // The requirement change is logged only for that service, matching the condition under
            // which it was stored.
            if (multiFactorAuth == MultiFactorAuthService.RsaSecurId && oldOneTimePasswordRequired != oneTimePasswordRequired) {
                var oldText = Tool.GetEnumFieldText(oldOneTimePasswordRequired);
                var newText = Tool.GetEnumFieldText(oneTimePasswordRequired);
                this.m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                this.m_Context.CurrentOpLog.AddDetailValue("ワンタイムパスワードの利用", oldText, newText);
            }

            return true;
        }

        /// <summary>
        /// 共通システム情報に領域ユーザーの作成制限の値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="areaUserCreateLimit">領域ユーザーの作成制限を表す値。</param>
        public bool ModifyAreaUserCreateLimit(AreaUserCreateLimit areaUserCreateLimit)
        {
            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            // Stored in the app-level row; exactly one updated row is required, and the change is
            // logged as Important.
            var oldAreaUserCreateLimit = this.SystemInfo.AreaUserCreateLimit;

            this.SystemInfo.AreaUserCreateLimit = areaUserCreateLimit;

            if (this.m_DataAccess.UpdateAppSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            if (oldAreaUserCreateLimit != areaUserCreateLimit) {
                this.m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                this.m_Context.CurrentOpLog.AddDetailValue("領域ユーザーの作成制限", oldAreaUserCreateLimit, areaUserCreateLimit);
            }

            return true;
        }

        /// <summary>
        /// 共通システム情報にクライアントアップデートの管理方法の値を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="clientUpdateManageStatus">クライアントアップデートの管理方法を表す値。</param>
        public bool ModifyClientUpdateManageStatus(ClientUpdateManageStatus clientUpdateManageStatus)
        {
            if (!this.RetrieveSystemInfo()) {
                return false;
            }

            // Same pattern: app-level row, one updated row required, and an Important log detail
            // only when the value changed.
            var oldClientUpdateManageStatus = this.SystemInfo.ClientUpdateManageStatus;

            this.SystemInfo.ClientUpdateManageStatus = clientUpdateManageStatus;

            if (this.m_DataAccess.UpdateAppSystemInfo(this.SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            if (oldClientUpdateManageStatus != clientUpdateManageStatus) {
                this.m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                this.m_Context.CurrentOpLog.AddDetailValue("クライアントアップデートの管理", oldClientUpdateManageStatus, clientUpdateManageStatus);
            }

            return true;
        }

        /// <summary>
        /// 共通システム情報にパスワードレス認証の設定を格納し、格納されたかどうかを返します。
        /// </summary>
        /// <param name="passwordlessAuthEnabled">ランチャーでパスワードレス認証が可能かどうか。</param>
        /// <param name="passwordlessAuthRequired">パスワードレス認証時の、自動サインアウト設定・ワンタイムパスワード使用の有無の設定。</param>
        public bool ModifyPasswordlessAuthentication(PasswordlessAuthEnabled passwordlessAuthEnabled, PasswordlessAuthRequired passwordlessAuthRequired)
        {
            if (!RetrieveSystemInfo()) {
                return false;
            }

            // Both passwordless settings are written together in one update, and each is logged
            // separately if it changed.
            var oldValueOfEnabled = SystemInfo.PasswordlessAuthEnabled;
            var oldValueOfRequired = SystemInfo.PasswordlessAuthRequired;

            SystemInfo.PasswordlessAuthEnabled = passwordlessAuthEnabled;
            SystemInfo.PasswordlessAuthRequired = passwordlessAuthRequired;

            if (m_DataAccess.UpdateAppSystemInfo(SystemInfo) != 1) {
                return false;
            }

            SetSystemInfoCacheDirty();

            if (oldValueOfEnabled != passwordlessAuthEnabled) {
                m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                m_Context.CurrentOpLog.AddDetailValue("パスワードレス認証", oldValueOfEnabled, passwordlessAuthEnabled);
            }
            if (oldValueOfRequired != passwordlessAuthRequired) {
                m_Context.CurrentOpLog.Level = OperationLogLevel.Important;
                m_Context.CurrentOpLog.AddDetailValue("パスワードレス認証の設定", oldValueOfRequired, passwordlessAuthRequired);
            }

            return true;
        }

        /// <summary>
        /// モジュール名から表示名を取得します。取得できないときはモジュール名をそのまま返します。
        /// </summary>
        private string GetModuleCaption(string module)
        {
            // The stored menu config is parsed, and the caption is looked up under this instance's
            // AppAlias; an unknown module falls back to its own name.
            MenuConfig menu = new MenuConfigReader(new StringReader(this.m_DataAccess.SelectMenuConfig(this.AppId))).LoadApplicationInfo();
            menu.ApplicationAliasName = this.AppAlias;

            return menu.GetModuleCaption(module) ?? module;
        }
        #endregion

        #region パターン設定のコピーに関するメソッド
        /// <summary>
        /// パターン設定のコピーを実行し、実行されたかどうかを返します。
        /// </summary>
        /// <param name="copyLogs">操作を実行した記録を追記する <see cref="System.Text.StringBuilder"/> 型のオブジェクト。</param>
        /// <param name="logDetails">操作履歴の詳細情報を設定するためのリスト</param>
        public bool CopyAppPatternSettings(StringBuilder copyLogs, List<BECommonCopyOpLogDetail> logDetails)
        {
            // A missing plugin fails with suffix 500 before any transaction starts.
            IBCAppPatternSettingsCopyPlugin pluginOfPatternCopy = DACommonSystem.CreateBCAppPatternSettingsCopy();
            if (pluginOfPatternCopy == null) {
                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                this.BusinessResult.ErrorMessage = "「パターン設定のコピー」を実行するための製品BCプラグインが登録されていません。";
                return false;
            }

            // Plugins that also implement the copy-log interface write into the caller's builder
            // and list directly.
            if (pluginOfPatternCopy is IBCAppCopyLogPlugin) {
                IBCAppCopyLogPlugin loggedPlugin = pluginOfPatternCopy as IBCAppCopyLogPlugin;
                loggedPlugin.ClientMessageLogs = copyLogs;
                loggedPlugin.OpLogDetails = logDetails;
            }


            List<BEAppPatternSettingsCopy> beCopyTypes = this.GetAppPatternSettingsCopyTypes(pluginOfPatternCopy);

            var beCondition = this.CopyCondition;
            bool copied = false;

            // The copy runs in a transaction on the target data area; the lambda's return value
            // tells the scope whether to keep the work.
            BusinessComponentBase.AdhocSessionScope(BusinessComponentBase.TransactionBehavior.Begin, beCondition.TargetDataArea, () => {
                BusinessStringResult result = pluginOfPatternCopy.OnPatternSettingsCopying(beCondition);
                if (result.Status == BusinessStatus.Succeeded) {
                    List<string> types = beCondition.TargetTypes;
                    bool allFields = ((beCondition.CopyOptions & OverwriteOptions.WriteAllFields) == OverwriteOptions.WriteAllFields);

                    // The plugin's message is appended only when the builder is still empty, so a
                    // plugin that wrote its own log is not duplicated.
                    if (string.IsNullOrEmpty(copyLogs.ToString())) {
                        copyLogs.Append(result.BusinessValue);
                    }

                    // Generic details, one per selected pattern type, are added only when the
                    // plugin supplied none. WriteAllFields picks the overwrite wording.
                    if (!logDetails.Any()) {
                        foreach (var beType in beCopyTypes.Where(x => types.Any(type => x.PatternType == type))) {
                            var overwriteMethod = allFields ? "すべてのパターン" : "同名パターン以外";
                            logDetails.Add(new BECommonCopyOpLogDetail(beType.PatternTypeName, string.Empty, overwriteMethod));
                        }
                    }

                    copied = true;
                } else {
                    var source = this.CopyCondition.SourceDataArea;
                    var target = this.CopyCondition.TargetDataArea;
                    var message = string.Format("コピー元のデータ領域 '{0}' からコピー先のデータ領域 '{1}' へのパターン設定のコピーに失敗しました。", source, target);
                    this.BusinessResult.ErrorCode = this.MethodCode + "501";
                    this.BusinessResult.ErrorMessage = message;
                    this.BusinessResult.InnerResult = result;
                }

                return copied; // 失敗した場合は、トランザクションを取り消します。
            });

            // copied is set only on the plugin's success path inside the lambda, so it is false
            // whenever the plugin reported failure.
            return copied;
        }

        /// <summary>
        /// パターン設定をコピーできるパターンの種類情報を返します。
        /// </summary>
        public List<BEAppPatternSettingsCopy> GetAppPatternSettingsCopyTypes(IBCAppPatternSettingsCopyPlugin bcAppPatternSettingsCopy = null)
        {
            List<BEAppPatternSettingsCopy> beTypes = new List<BEAppPatternSettingsCopy>();

            // When no plugin is passed, the registered one is created. With no plugin at all, the
            // result is an empty list rather than null.
            if (bcAppPatternSettingsCopy == null) {
                bcAppPatternSettingsCopy = DACommonSystem.CreateBCAppPatternSettingsCopy();
            }
            if (bcAppPatternSettingsCopy != null) {

                List<BEAppPatternSettingsCopy> vendorList = bcAppPatternSettingsCopy.PatternSettingsCopyTypes;
                if (vendorList != null) {
                    beTypes.AddRange(vendorList);
                }
            }

            return beTypes;
        }
        #endregion

        #region アプリケーション情報の保守操作に関するメソッド
        /// <summary>
        /// 製品領域のプログラム情報を作成するときに、古い情報を削除し、削除されたかどうかを返します。
        /// </summary>
        public bool ClearAppPrograms()
        {
            // Program levels are cleared first, then the menu config, lock config and program rows
            // for this AppId. Every call returns true.
            string appId = this.AppId;

            new BCCommonProgramLevel().Clear_Internal();

            this.m_DataAccess.DeleteMenuConfig(appId);
            this.m_DataAccess.DeleteProgramLockConfig(appId);
            this.m_DataAccess.DeleteAppPrograms(appId);

            return true;
        }

        public bool CreateMenuConfig()
        {
            // In a multi-product setup, the subscription product for the current alias is loaded
            // so editions and modules can pick subscription captions. aliasName must not be empty,
            // or CreateNewEditions throws.
            ActivationProduct currentProduct = null;
            if (IsMulti(out var aliasName)) {
                currentProduct = new TormetoLicenseConfig(AppId, "Multi").Load(aliasName);
            }

            var menuConfigPath = FindAppConfigDirectory(null, this.AppId,
                    this.InitInfo.MenuConfigFile);

            // With enabled add-ins, the menu file is replaced by a merged copy that includes their
            // menus, and every later step reads that copy.
            if (m_MergeAddins != null && m_MergeAddins.Any()) {
                menuConfigPath = CustomAddinTool.MergeMenus(menuConfigPath, m_MergeAddins.Select(x => x.Id));
            }

            // Programs, editions and modules are all derived from the same menu file before the
            // file's text itself is stored.
            this.CreateNewClients(menuConfigPath);
            this.CreateNewEditions(menuConfigPath, aliasName, currentProduct);
            this.CreateNewModules(menuConfigPath, aliasName, currentProduct);

            var menuConfigContent = File.ReadAllText(menuConfigPath);
            this.m_DataAccess.InsertMenuConfig(this.AppId, menuConfigContent);

            return true;
        }

        /// <summary>
        /// メニュー設定情報に含まれるプログラムを共通データベースに保存します。
        /// </summary>
        private void CreateNewClients(string menuConfigPath)
        {
            // Every MenuItem anywhere in the document with both progid and caption becomes a
            // program of type ProgramConfig.
            XmlDocument menu = new XmlDocument();
            menu.Load(menuConfigPath);
            XmlNodeList menuNodes = menu.SelectNodes("//MenuItem[@progid][@caption]");

            string baseErrorMessage = "メニュー設定情報の設定ファイルの形式が正しくありません（{0}）。";

            var newPrograms = new List<BEProgram>();

            foreach (XmlNode menuNode in menuNodes) {
                // The XPath guarantees both attributes exist, but either can still be empty. An
                // empty value throws and stops the whole menu step.
                var programId = menuNode.Attributes["progid"].Value;
                var programName = menuNode.Attributes["caption"].Value;

                if (string.IsNullOrEmpty(programId) || string.IsNullOrEmpty(programName)) {
                    throw new TormetoBCException(string.Format(baseErrorMessage, "登録が必要な MenuItem 要素 の progid 属性 または caption 属性が空の文字列"));
                }

                var newBEProgram = new BEProgram();
                newBEProgram.ProgramId = programId;
                newBEProgram.ProgramName = programName;
                newBEProgram.TargetType = ProgramTargetType.ProgramConfig;

                newPrograms.Add(newBEProgram);
            }

            if (0 < newPrograms.Count) {
                // Unlike CreateNewPrograms, ids already stored are not filtered out here. Rows go
                // under the unit in InitInfo.SystemInfo.
                this.m_DataAccess.InsertAppPrograms(this.AppId, this.InitInfo.SystemInfo.UnitId, newPrograms);
            }
        }

        /// <summary>
        /// メニュー設定情報を参照して、共通エディション情報表を更新します。
        /// </summary>
        /// <param name="menuConfigPath">メニュー設定ファイルのパスを示す文字列。</param>
        /// <param name="currentAppAlias">現在のアプリケーション識別コードを示す文字列。</param>
        /// <param name="currentProduct">サブスクリプションライセンスの製品情報。</param>
        private void CreateNewEditions(string menuConfigPath, string currentAppAlias, ActivationProduct currentProduct)
        {
            if (string.IsNullOrEmpty(currentAppAlias)) {
                throw new ArgumentNullException("currentAppAlias");
            }

            // All editions of the product are loaded regardless of alias, so the checks below can
            // see every existing alias.
            List<BECommonEditionInfo> beCurrentEditions = this.m_DataAccess.SelectAppEditions(
                this.AppId, null);

            var menu = new XmlDocument();
            menu.Load(menuConfigPath);

            XmlNodeList editionNodes = menu.SelectNodes("/TormetoApp/AppAliasList/AppAlias[@name]");

            string baseErrorMessage = "メニュー設定情報の設定ファイルの形式が正しくありません（{0}）。";

            const string CaptionAttributeName = "caption";
            const string CaptionSubscriptionAttributeName = "caption_subscription"; // サブスクリプションライセンスで使用するアプリケーション名。

            var newEditions = new List<BECommonEditionInfo>();
            var modifyEditions = new List<BECommonEditionInfo>();

            foreach (XmlNode editionNode in editionNodes) {
                var appAlias = editionNode.Attributes["name"].Value;
                if (string.IsNullOrEmpty(appAlias)) {
                    throw new TormetoBCException(string.Format(baseErrorMessage, "登録が必要な AppAlias 要素 の name 属性が空の文字列"));
                }
                // Editions already stored for other aliases are skipped entirely. Only the current
                // alias is refreshed, along with aliases not yet stored.
                if (beCurrentEditions.Any(x => x.AppAlias == appAlias) && currentAppAlias != appAlias) {
                    continue;
                }

                var appName = (editionNode.GetAttributeValue(CaptionAttributeName) ?? string.Empty);
                var appNameSubscription = (editionNode.GetAttributeValue(CaptionSubscriptionAttributeName) ?? string.Empty);

                var beNewEdition = new BECommonEditionInfo();
                beNewEdition.AppAlias = appAlias;
                beNewEdition.AppName = appName;
                beNewEdition.Options = string.Empty;
                beNewEdition.License = string.Empty;
                // New editions start with no options, no license and Invalid status.
                // ActivateApplication fills them in later.
                beNewEdition.Status = EditionStatus.Invalid;

                // The subscription caption replaces the normal one only for the current alias,
                // when the product is a license-manager target and the caption is present.
                if (currentAppAlias == appAlias && currentProduct?.IsLicenseManagerTarget == true && !string.IsNullOrEmpty(appNameSubscription)) {
                    beNewEdition.AppName = appNameSubscription;
                }

                // For an existing edition only AppName can change, and it is queued for update
                // only when it differs.
                var existEdition = beCurrentEditions.Find(beEdition => beEdition.AppAlias == beNewEdition.AppAlias);
                if (existEdition != null) {
                    if (existEdition.AppName != beNewEdition.AppName) {
                        existEdition.AppName = beNewEdition.AppName;
                        modifyEditions.Add(existEdition);
                    }
                } else {
                    newEditions.Add(beNewEdition);
                }
            }

            if (0 < newEditions.Count) {
                this.m_DataAccess.InsertAppEditions(this.AppId, newEditions);
            }
            if (0 < modifyEditions.Count) {
                this.m_DataAccess.UpdateAppEditions(this.AppId, modifyEditions);
            }
        }

        /// <summary>
        /// メニュー設定情報を参照して、共通モジュール情報表を更新します。
        /// </summary>
        /// <param name="menuConfigPath">メニュー設定ファイルのパスを示す文字列。</param>
        /// <param name="currentAppAlias">現在のアプリケーション識別コードを示す文字列。</param>
        /// <param name="currentProduct">サブスクリプションライセンスの製品情報。</param>
        private void CreateNewModules(string menuConfigPath, string currentAppAlias, ActivationProduct currentProduct)
        {
            if (string.IsNullOrEmpty(currentAppAlias)) {
                throw new ArgumentNullException("currentAppAlias");
            }

            var menu = new XmlDocument();
            menu.Load(menuConfigPath);

            XmlNodeList moduleNodes = menu.SelectNodes("/TormetoApp/AppModuleList/AppModule[@name]");

            string baseErrorMessage = "メニュー設定情報の設定ファイルの形式が正しくありません（{0}）。";

            var moduleNameList = new List<string>();

            // A module with an empty name throws before any database work.
            foreach (XmlNode moduleNode in moduleNodes) {
                var moduleName = moduleNode.Attributes["name"].Value;
                if (string.IsNullOrEmpty(moduleName))  {
                    throw new TormetoBCException(string.Format(baseErrorMessage, "登録が必要な AppModule 要素 の name 属性が空の文字列"));
                }
                moduleNameList.Add(moduleName);
            }
            // Without any AppModule entries, the module table is left unchanged.
            if (moduleNameList.Count <= 0) {
                return;
            }

            const string CaptionAttributeName = "caption";
            const string CaptionSubscriptionAttributeName = "caption_subscription"; // サブスクリプションライセンスで使用するアプリケーション名。

            List<BECommonEditionInfo> editions = this.m_DataAccess.SelectAppEditions(this.AppId, null);

            List<BECommonModuleInfo> builtModules = this.m_DataAccess.SelectAppModules(this.AppId, null, null);

            var insertModules = new List<BECommonModuleInfo>();
            var modifyModules = new List<BECommonModuleInfo>();

            foreach (var beEdition in editions) {
                var newModules = new List<BECommonModuleInfo>();

                // An edition that already has modules is skipped unless it is the current alias,
                // which mirrors the edition rule.
                if (builtModules.Any(x => x.AppAlias == beEdition.AppAlias) && currentAppAlias != beEdition.AppAlias) {
                    continue;
                }

                // Every module is paired with every edition that passed the filter, so 2 modules
                // and 3 editions give 6 candidates. Each starts with the edition's name and
                // Invalid status.
                foreach (var moduleName in moduleNameList) {
                    var newModule = new BECommonModuleInfo();
                    newModule.AppId = beEdition.AppId;
                    newModule.AppAlias = beEdition.AppAlias;
                    newModule.ModuleName = moduleName;
                    newModule.AppName = beEdition.AppName;
                    newModule.Options = string.Empty;
                    newModule.License = string.Empty;
                    newModule.Status = EditionStatus.Invalid;

                    newModules.Add(newModule);
                }

                // エディションに対する AppAliasModule 設定で指定された表示名を反映する。
                var xpath = string.Format("/TormetoApp/AppAliasList/AppAlias[@name='{0}']/AppAliasModule[@module]",
                    beEdition.AppAlias);
                // Per-edition AppAliasModule entries can override a module's display name; entries
                // naming an unknown module are ignored.
                XmlNodeList aliasModuleNodes = menu.SelectNodes(xpath);
                foreach (XmlNode moduleNode in aliasModuleNodes) {
                    var moduleName = moduleNode.Attributes["module"].Value;

                    if (string.IsNullOrEmpty(moduleName)) {
                        throw new TormetoBCException(string.Format(baseErrorMessage, "登録が必要な AppAliasModule 要素 の name 属性が空の文字列"));
                    }

                    var beTargetModule = newModules.Find(beModule => beModule.ModuleName == moduleName);
                    if (beTargetModule != null) {

                        var captionValue = (moduleNode.GetAttributeValue(CaptionAttributeName));
                        var captionSubscriptionValue = (moduleNode.GetAttributeValue(CaptionSubscriptionAttributeName));
                        // The subscription caption is considered only when a plain caption is also
                        // present, and only for the current alias under a license-manager product.
                        if (!string.IsNullOrEmpty(captionValue)) {

                            beTargetModule.AppName = captionValue;

                            if (currentAppAlias == beEdition.AppAlias && currentProduct?.IsLicenseManagerTarget == true && !string.IsNullOrEmpty(captionSubscriptionValue)) {
                                beTargetModule.AppName = captionSubscriptionValue;
                            }
                        }
                    }
                }

                // Candidates already stored are updated only when their name changed; the rest are
                // inserted.
                foreach (var beTargetModule in newModules) {
                    var beModuleTest = builtModules.Find(beModule =>
                        beModule.AppAlias == beTargetModule.AppAlias && beModule.ModuleName == beTargetModule.ModuleName);
                    if (beModuleTest != null) {

                        if (beModuleTest.AppName != beTargetModule.AppName) {
                            beModuleTest.AppName = beTargetModule.AppName;
                            modifyModules.Add(beModuleTest);
                        }
                    } else {
                        insertModules.Add(beTargetModule);
                    }
                }
            }

            if (0 < insertModules.Count) {
                this.m_DataAccess.InsertAppModules(this.AppId, insertModules);
            }
            if (0 < modifyModules.Count) {
                this.m_DataAccess.UpdateAppModules(this.AppId, modifyModules);
            }
        }

        /// <summary>
        /// 排他処理設定情報を作成し、作成されたかどうかを返します。
        /// </summary>
        public bool CreateProgramLockConfig(bool addin)
        {
            // Add-in registration falls back to the context's unit when InitInfo has none.
            string unitId = this.InitInfo.SystemInfo.UnitId;

            if (addin && String.IsNullOrEmpty(unitId)) {
                unitId = this.m_Context.UnitId;
            }

            string plocConfigPath = FindAppConfigDirectory(null, this.AppId, this.InitInfo.ProgramLockConfigFile);
            // The config is first copied to a temporary file with built-in programs added, and the
            // product's own file is never modified.
            string mergedPath = MergeBuiltinProgramLocks(plocConfigPath);

            // path keeps the first temporary file so finally can delete its folder even after the
            // add-in merge replaces mergedPath.
            string path = mergedPath;

            ProgramLockConfig programLockConfig;

            try {

                if (m_MergeAddins != null && m_MergeAddins.Any()) {
                    mergedPath = CustomAddinTool.MergeProgramLocks(mergedPath, m_MergeAddins.Select(x => x.Id));
                }
                // 共通データベースの処理エンティティプログラム情報表へ格納するレコードを作成
                this.CreateNewLockPrograms(mergedPath, unitId);

                programLockConfig = ProgramLockConfig.LoadFromXml(mergedPath);

            } finally {
                // The folder holding the temporary copy is removed whether loading succeeded or
                // threw.
                Tool.DeleteDirectory(Path.GetDirectoryName(path), true);
            }

            // For add-ins, only the part not already stored is extracted from the current stored
            // config and inserted. A non-add-in run inserts the whole config with no previous
            // config.
            if (addin) {

                ProgramLockConfig lastConfig = ProgramLockConfig.LoadFromDataSet(DAExclusiveProcess.LoadProgramLockConfigCore(false));
                ProgramLockConfig addinConfig = programLockConfig.ExportExclusive(lastConfig);

                // プログラムがひとつもないアドインの登録は行わない。
                if (0 < addinConfig.Programs.Count) {
                    this.m_DataAccess.InsertProgramLockConfig(this.AppId, unitId, addinConfig, lastConfig);
                }

            } else {

                this.m_DataAccess.InsertProgramLockConfig(this.AppId, unitId, programLockConfig, null);

            }

            return true;
        }

        /// <summary>
        /// 指定した排他処理設定情報に組み込みの排他プログラムを追加した一時ファイルを作成し、そのパスを返します。
        /// </summary>
        private string MergeBuiltinProgramLocks(string plockConfigPath)
        {
            // workerDir is actually a file path: a random file name inside a per-product work
            // folder. The file is overwritten if it already exists.
            string workerDir = Path.Combine(Tool.GetWorkDirectory(string.Format(@"{0}\ProgramLock", this.AppId), true), Path.GetRandomFileName());
            File.Copy(plockConfigPath, workerDir, true);

            // The copy keeps the source's attributes, so a read-only flag is cleared before
            // SaveToXml writes to it.
            FileAttributes plockConfigAttributes = File.GetAttributes(workerDir);
            if ((plockConfigAttributes & FileAttributes.ReadOnly) != 0)
                File.SetAttributes(workerDir, plockConfigAttributes & ~FileAttributes.ReadOnly);

            var mergedPlock = ProgramLockConfig.LoadFromXml(workerDir);

            // Three built-in programs are added. The delete-lock program lists both itself and the
            // exclusive-lock program as lock targets.
            var dataAreaLocker = new LockProgram("AREAXLOCK", "データ領域の排他ロック");
            mergedPlock.Programs.Add(dataAreaLocker);

            var deleteDataLocker = new LockProgram("AREAELOCK", "データ領域の削除（ロック）");
            mergedPlock.Programs.Add(deleteDataLocker);

            var xLockTarget = new LockProgramTarget("AREAXLOCK");
            deleteDataLocker.LockTargets.Add(xLockTarget);

            var eLockTarget = new LockProgramTarget("AREAELOCK");
            deleteDataLocker.LockTargets.Add(eLockTarget);

            var systemAPI = new LockProgram("PA_SUS", "システムユーザー（API）");
            mergedPlock.Programs.Add(systemAPI);

            mergedPlock.SaveToXml();

            return workerDir;
        }

        /// <summary>
        /// 排他処理設定情報を参照して、新しい処理エンティティプログラムが存在すれば共通データベースに保存します。
        /// </summary>
        private List<BEProgram> CreateNewLockPrograms(string plockConfigPath, string unitId)
        {
            XmlDocument plockConfig = new XmlDocument();
            plockConfig.Load(plockConfigPath);
            // Only Program elements directly under ProgramList that carry both id and name are
            // read.
            XmlNodeList programNodes = plockConfig.SelectNodes("/configuration/ProgramList/Program[@id][@name]");

            string baseErrorMessage = "排他処理設定情報の設定ファイルの形式が正しくありません（{0}）。";

            return this.CreateNewPrograms(programNodes, baseErrorMessage, unitId, ProgramTargetType.ProgramLock);
        }

        /// <summary>
        /// 処理エンティティプログラムの作成を実行します。
        /// </summary>
        private List<BEProgram> CreateNewPrograms(XmlNodeList programNodes, string baseErrorMessage, string unitId, ProgramTargetType targetType)
        {
            // Existing program ids for the product are read once, and each node is checked against
            // this list.
            List<string> programIds = this.m_DataAccess.SelectAppProgramIds(this.AppId);

            var newPrograms = new List<BEProgram>();

            foreach (XmlNode programNode in programNodes) {
                var programId = programNode.Attributes["id"].Value;
                var programName = programNode.Attributes["name"].Value;
                var external = false;
                // A missing external attribute, or a value bool.TryParse cannot read, leaves
                // external false.
                XmlAttribute attrExternal = programNode.Attributes["external"];
                if (attrExternal != null) {
                    bool.TryParse(attrExternal.Value, out external);
                }

                // An empty id throws even when the program would not need inserting, because this
                // check comes first.
                if (string.IsNullOrEmpty(programId)) {
                    throw new TormetoBCException(string.Format(baseErrorMessage, "Program 要素 の id 属性が空の文字列"));
                }

                // A program already stored is skipped, and its name is not checked. Only new
                // programs require a non-empty name.
                if (!programIds.Exists(id => id == programId)) {
                    if (string.IsNullOrEmpty(programName)) {
                        throw new TormetoBCException(string.Format(baseErrorMessage, "登録が必要な Program 要素 の name 属性が空の文字列"));
                    }

                    BEProgram newProgram = new BEProgram();
                    newProgram.ProgramId = programId;
                    newProgram.ProgramName = programName;
                    newProgram.TargetType = (external) ? ProgramTargetType.ExternalLock : targetType;

                    newPrograms.Add(newProgram);
                }
            }

            if (0 < newPrograms.Count) {
                this.m_DataAccess.InsertAppPrograms(this.AppId, unitId, newPrograms);
            }

            // The returned list holds only newly inserted programs. CreateProgramPermConfig passes
            // it to the import step.
            return newPrograms;
        }

        /// <summary>
        /// 処理権限構成情報を作成し、作成されたかどうかを返します。
        /// </summary>
        public bool CreateProgramPermConfig(bool addin)
        {
            string unitId = this.InitInfo.SystemInfo.UnitId;

            if (addin && String.IsNullOrEmpty(unitId)) {
                unitId = this.m_Context.UnitId;
            }

            var beEntities = new List<BEProgram>();

            var permConfigPath = FindAppConfigDirectory(null, this.AppId, this.InitInfo.ProgramPermConfigFile);
            // When the permission file is missing, no programs are created, but the import below
            // still runs with that path and an empty list.
            if (File.Exists(permConfigPath)) {
                if (m_MergeAddins != null && m_MergeAddins.Any()) {
                    permConfigPath = CustomAddinTool.MergeProgramPerms(permConfigPath, m_MergeAddins.Select(x => x.Id));
                }
                // 共通データベースの処理エンティティプログラム表へ格納するレコードを作成
                beEntities = this.CreateNewPermPrograms(permConfigPath, unitId);
            }

            // 処理エンティティプログラムのリストを使って、処理権限構成情報表へ格納するレコードを作成する。

            BusinessResult result = new BCCommonProgramLevel().Import_Internal(permConfigPath, beEntities, addin);
            if (result.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "423";
                this.BusinessResult.ErrorMessage = "処理権限構成情報の登録に失敗しました。";
                this.BusinessResult.InnerResult = result;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 処理権限構成情報を参照して、新しい処理エンティティプログラムが存在すれば共通データベースに保存します。
        /// </summary>
        private List<BEProgram> CreateNewPermPrograms(string permConfigPath, string unitId)
        {
            XmlDocument permConfig = new XmlDocument();
            permConfig.Load(permConfigPath);
            // Program elements anywhere in the permission file are read, not only those at one
            // fixed level.
            XmlNodeList programNodes = permConfig.SelectNodes("//Program[@id][@name]");

            string baseErrorMessage = "処理権限構成情報の設定ファイルの形式が正しくありません（{0}）。";

            return this.CreateNewPrograms(programNodes, baseErrorMessage, unitId, ProgramTargetType.ProgramPermission);
        }

        /// <summary>
        /// 出力デザイン情報を作成し、作成されたかどうかを返します。
        /// </summary>
        public bool CreateOutputDesignCatalogs()
        {
            var bcOutputDesign = new BCCommonOutputDesign();

            // AppId ではなく、AppAlias を使う。
            string appAlias = InitInfo.SystemInfo.AppAlias;

            var result = bcOutputDesign.Import_Internal(this.InitInfo.OutputDesignCatalogFile, appAlias);
            if (result.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "424";
                this.BusinessResult.ErrorMessage = "出力デザイン情報の登録に失敗しました。";
                this.BusinessResult.InnerResult = result;
                return false;
            }

            return true;
        }
        /// <summary>
        /// BCプラグイン情報を作成し、作成されたかどうかを返します。
        /// </summary>
        public bool CreateBCPluginConfig()
        {
            string configPath = FindAppConfigDirectory(null, this.AppId, this.InitInfo.BCPluginConfigFile);

            // Existing plugins are deleted before the file check, so a missing config file leaves
            // the product with no plugins.
            this.m_DataAccess.DeleteBCPlugins(this.AppId);

            if (!File.Exists(configPath))
                return true;

            XmlDocument bcPluginConfig = new XmlDocument();
            bcPluginConfig.Load(configPath);
            XmlNodeList bcPluginNodeList = bcPluginConfig.SelectNodes("/configuration/BCPlugin[@plugintype][@assembly][@bctype]");

            string baseErrorMessage = "BCプラグイン情報の設定ファイルの形式が正しくありません（{0}）。";

            var newPlugins = new List<BEBCPlugin>();

            foreach (XmlNode bcPluginNode in bcPluginNodeList) {
                var pluginType = bcPluginNode.Attributes["plugintype"].Value;
                var assemblyName = bcPluginNode.Attributes["assembly"].Value;
                var implementClassFullName = bcPluginNode.Attributes["bctype"].Value;

                // All three attributes are required to be non-empty. One bad entry throws before
                // anything is inserted.
                if (string.IsNullOrEmpty(pluginType) || string.IsNullOrEmpty(assemblyName) || string.IsNullOrEmpty(implementClassFullName)) {
                    throw new TormetoBCException(string.Format(baseErrorMessage, "登録が必要な BCPlugin 要素 の plugintype 属性、assembly 属性 または bctype 属性が空の文字列"));
                }

                BEBCPlugin newPlugin = new BEBCPlugin();
                newPlugin.PluginType = pluginType;
                newPlugin.AssemblyName = assemblyName;
                newPlugin.TypeName = implementClassFullName;

                newPlugins.Add(newPlugin);
            }

            if (0 < newPlugins.Count) {
                this.m_DataAccess.InsertBCPlugins(this.AppId, newPlugins);
            }

            return true;
        }

        /// <summary>
        /// 共通初期データを作成し、作成されたかどうかを返します。
        /// </summary>
        public bool CreateCommonInitialData()
        {
            BCSyncProcess bcSyncProcess = new BCSyncProcess();
            // Any failure surfaces as an exception from the sync process; the method itself always
            // returns true.
            bcSyncProcess.CreateInitialData();

            return true;
        }

        /// <summary>
        /// アプリケーション初期データを作成し、作成されたかどうかを返します。
        /// </summary>
        public bool CreateAppInitialData()
        {
            this.ReadVersionSettings();
            // Requires the version file. The stored version stays null when PublicSystemInfo is
            // not loaded, and a missing catalog file is treated as success.
            string scriptVersion = this.VersionSettings.SystemDataVersion;
            string tableVersion = null;
            if (this.PublicSystemInfo != null) {
                tableVersion = this.PublicSystemInfo.AppDataVersion;
            }

            string initialDataCatalogPath = Path.Combine(FindAppConfigDirectory(null, this.AppId),
                String.Format(AppInitialDataCatalogFileNameFormat, this.AppId));
            if (File.Exists(initialDataCatalogPath)) {
                BusinessResult result = this.m_BCDatabaseManager.ExecuteScriptFiles_Internal(
                    this.SystemAreaName, initialDataCatalogPath, tableVersion, scriptVersion);
                if (result.Status == BusinessStatus.Failed) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "415";
                    this.BusinessResult.ErrorMessage = string.Format(
                        "システム領域に製品テーブルの初期データを作成するためのカタログファイル '{0}' の実行に失敗しました。",
                        initialDataCatalogPath);
                    this.BusinessResult.InnerResult = result;
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region アドイン情報に関するメソッド
        /// <summary>
        /// アドイン情報を作成し、作成されたかどうかを返します。
        /// </summary>
        public bool CreateInstalledAddinInfos()
        {
            // Add-ins found on disk are compared with those stored for the product; stored rows
            // are inserted or refreshed, and enabled add-ins' configs are written to a work folder
            // for later merging.
            List<BECommonAddinInfo> installedAddins = BECommonAddinInfo.FromInstalledAddins(this.AppId);
            List<BECommonAddinInfo> dbAddins = this.m_DataAccess.SelectAddinInfos(this.AppId);

            // With no add-ins on disk or in the database, the method returns before any work
            // folder is created and m_MergeAddins is left as it was.
            if (!installedAddins.Any() && !dbAddins.Any()) {
                // アドインが無いなら処理を行わない。空の一時フォルダを作成しない。
                return true;
            }

            string addinDir = CustomAddinTool.CreateWorkDirectory();
            if (string.IsNullOrEmpty(addinDir) || !Directory.Exists(addinDir)) {
                throw new TormetoBCException("カスタマイズ用のアドイン設定を組み込むときに使用する作業フォルダが作成できませんでした。" + Environment.NewLine + "Windows の TMP（TEMP）環境変数に設定されているパスが有効ではない可能性があります。");
            }

            m_MergeAddins = new List<BECommonAddinInfo>();

            var collation = this.GetSystemCollation();

            List<BECommonAddinInfo> newAddins = new List<BECommonAddinInfo>();
            List<BECommonAddinInfo> modifyAddins = new List<BECommonAddinInfo>();

            foreach (var beAddin in installedAddins) {
                // Ids are matched using the system area's collation, so case handling follows the
                // database.
                BECommonAddinInfo beAddinTest = dbAddins.Find(x => StringTool.Compare(x.Id, beAddin.Id, collation) == 0);
                if (beAddinTest != null) {
                    // A stored add-in is refreshed only when the installed version is the same or
                    // newer. When the stored one has data, the installed one must have data at a
                    // version at least as high; otherwise the stored row is kept.
                    if (VersionSettings.Compare(beAddinTest.Version, beAddin.Version) <= 0) {
                        // データベースに格納されているものと同じか新しいバージョンのアドイン情報のみ格納する。
                        if (!beAddinTest.HasData || (beAddin.HasData && VersionSettings.Compare(beAddinTest.DataVersion, beAddin.DataVersion) <= 0)) {
                            modifyAddins.Add(beAddin);
                        }
                    }
                } else {
                    newAddins.Add(beAddin);
                }
            }

            if (0 < newAddins.Count) {
                this.m_DataAccess.InsertAddinInfos(this.AppId, newAddins, addinDir);
            }
            if (0 < modifyAddins.Count) {
                this.m_DataAccess.UpdateAddinInfos(this.AppId, modifyAddins, addinDir);
            }

            // 登録後のアドイン情報を読み直し。
            dbAddins = this.m_DataAccess.SelectAddinInfos(this.AppId);

            // The list is re-read after the writes, so enabled status reflects what was just
            // stored.
            var enableAddins = dbAddins.Where(x => x.Status == AddinStatus.Enabled);
            if (enableAddins.Any()) {
                List<BECommonAddinConfig> beAddinConfigs = this.m_DataAccess.SelectAddinConfigs(this.AppId,
                    enableAddins.Select(x => x.Id).ToList());

                // Each stored config is written into a subfolder named after its add-in, under a
                // fixed file name per config type. Types not listed are not written.
                foreach (var beConfig in beAddinConfigs) {
                    XmlDocument addinConfig = new XmlDocument();
                    addinConfig.LoadXml(beConfig.ConfigValue);

                    string addinSubDir = Path.Combine(addinDir, beConfig.AddinId);
                    string outPath = null;

                    Directory.CreateDirectory(addinSubDir);

                    switch (beConfig.ConfigType) {
                        case CustomConfigType.AddinConfig:
                            outPath = Path.Combine(addinSubDir, "Addin.config");
                            break;
                        case CustomConfigType.MenuConfig:
                            outPath = Path.Combine(addinSubDir, "Menu.config");
                            break;
                        case CustomConfigType.LockConfig:
                            outPath = Path.Combine(addinSubDir, "ProgramLock.config");
                            break;
                        case CustomConfigType.PermConfig:
                            outPath = Path.Combine(addinSubDir, "ProgramPerm.config");
                            break;
                    }

                    if (outPath != null) {
                        addinConfig.Save(outPath);
                    }
                }

                // Only enabled add-ins with at least one stored config join the merge list.
                var mergeAddins = enableAddins.Where(x => beAddinConfigs.Any(y => x.Id == y.AddinId));
                if (mergeAddins.Any())
                    m_MergeAddins.AddRange(mergeAddins);
            }

            // 登録順に並び替え
            m_MergeAddins.Sort((addin1, addin2) => {
                // An empty install date sorts last via int.MaxValue, and ties are ordered by id
                // ignoring case. Add-ins without an install date therefore merge after all dated
                // ones.
                var installDate1 = addin1.InstallDate != IntDate.Empty ? (int)addin1.InstallDate : int.MaxValue;
                var installDate2 = addin2.InstallDate != IntDate.Empty ? (int)addin2.InstallDate : int.MaxValue;
                var diff = installDate1 - installDate2;
                if (diff == 0) {
                    diff = string.Compare(addin1.Id, addin2.Id, true);
                }
                return diff;
            });

            return true;
        }

        /// <summary>
        /// 生成した作業フォルダを削除します。
        /// </summary>
        public void CleanupAddinWorking()
        {
            // Removes the shared work folder and the merge list, so a later merge step in the same
            // instance sees no add-ins.
            CustomAddinTool.DeleteWorkDirectory();
            this.m_MergeAddins = null;
        }

        /// <summary>
        /// アプリケーションの情報を、アクティベーション情報に基づいて有効化します。
        /// </summary>
        public bool ActivateApplication()
        {
            var updateEditions = new List<BECommonEditionInfo>();
            var updateModules = new List<BECommonModuleInfo>();

            // this.Editions must have been loaded, for example by RetrieveEditions, because each
            // activation edition is looked up in it.
            bool isMulti = IsMulti(out var aliasName);

            foreach (var activationEdition in ActivationInfo.Editions) {
                var updateEdition = this.Editions.Find(beEdition => beEdition.AppAlias == activationEdition.AppAlias);
                // In a multi-product setup only the current alias is updated. Otherwise every
                // activation edition is applied.
                if (!isMulti || aliasName == updateEdition.AppAlias) {
                    updateEdition.Options = ExcludeVisitorUseOption(activationEdition.Options);
                    // The SaaS alias gets the null license and Invalid status. A non-multi setup
                    // copies the license and takes its validated status. Other multi aliases keep
                    // their stored license and only receive the options.
                    if (aliasName == "SaaS") {
                        updateEdition.License = BECommonEditionInfo.NullLicense;
                        updateEdition.Status = EditionStatus.Invalid;
                    } else if (!isMulti) {
                        updateEdition.License = activationEdition.License;
                        updateEdition.Status = activationEdition.ValidateLicense();
                    }
                    updateEditions.Add(updateEdition);

                    // Modules follow their edition: options are always copied, while license and
                    // status are copied only outside a multi-product setup.
                    foreach (var activationModule in activationEdition.Modules) {
                        var updateModule = updateEdition.Modules.Find(beModule =>
                            beModule.ModuleName == activationModule.ModuleName);
                        updateModule.Options = activationModule.Options;
                        if (!isMulti) {
                            updateModule.License = activationModule.License;
                            updateModule.Status = activationModule.ValidateLicense();
                        }
                        updateModules.Add(updateModule);
                    }
                }
            }

            if (0 < updateEditions.Count) {
                this.m_DataAccess.UpdateAppEditions(this.AppId, updateEditions);
            }
            if (0 < updateModules.Count) {
                this.m_DataAccess.UpdateAppModules(this.AppId, updateModules);
            }

            return true;
        }

        /// <summary>
        /// カンマ区切りのオプション文字列から、空の要素と "VisitorUse" を除いた文字列を返します。
        /// </summary>
        private static string ExcludeVisitorUseOption(string options)
        {
            // Empty items and the VisitorUse option are dropped. For example, "A,,VisitorUse,B"
            // becomes "A,B". Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(options)) {
                return options;
            }
            return string.Join(",", options.Split(',').Where(x => !string.IsNullOrEmpty(x) && x != "VisitorUse"));
        }
        #endregion

        #region システムユーザーに関するメソッド
        /// <summary>
        /// ユーザーＩＤに対するシステムユーザー情報を返します。
        ///
        /// このメソッドは、ログオンユーザーの情報を上書きしません。
        /// </summary>
        /// <param name="appCert">インスタンスが認証に使用するアプリケーション認証区分。</param>
        /// <param name="userId">検索条件となるシステムユーザーの <see cref="BECommonSystemUser.UserId"/> プロパティと同等の値。</param>
        public BECommonSystemUser GetSystemUserById(ApplicationCertifyType appCert, string userId)
        {
            // Null or empty ids return null without a search. InAccount ids are normalized by
            // ReplaceDomainIfLocalUser before searching.
            if (string.IsNullOrEmpty(userId)) {
                return null;
            }

            if (appCert == ApplicationCertifyType.InAccount) {
                userId = BECommonSystemUser.ReplaceDomainIfLocalUser(userId, null);
            }

            var condition = new BECommonSystemUserCondition();
            condition.AppCertify = appCert;
            condition.UserId = userId;

            BusinessEntityResult<List<BECommonSystemUser>> listResult = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().Find_Internal(condition);
            // Anything other than exactly one match, including several matches, yields null.
            if (listResult.Status == BusinessStatus.Failed || listResult.Target.Count != 1) {
                return null;
            }

            return listResult.Target[0];
        }
        #endregion

        #region メニュー設定情報の保守操作に関するメソッド

        /// <summary>
        /// 現在の共通データベースに格納されている製品領域に対応するメニュー設定情報を、XML形式で取得できます。
        /// </summary>
        public string GetMenuConfiguration()
        {
            return m_DataAccess.SelectMenuConfig(AppId);
        }
        #endregion

        #region アプリケーション設定情報の保守操作に関するメソッド

        /// <summary>
        /// 指定したアプリケーション設定情報のコレクションを取得します。
        /// </summary>
        public List<BECommonConfiguration> GetAppConfigurations(string moduleName, string configName)
        {
            ConfigurationScope? scope = null;
            // Without both a log-on user and a log-on data area, only Area-scope settings are
            // read. Otherwise the scope is null, which is passed on without narrowing.
            if (string.IsNullOrEmpty(m_Context.LogOnUserId) || string.IsNullOrEmpty(m_Context.LogOnDataArea)) {
                scope = ConfigurationScope.Area;
            }

            var beConfigurations = this.m_DataAccess.SelectAppConfigurations(this.AppId, scope);

            // An empty module name or "*" means all modules, and an empty configName means all
            // names.
            if (!string.IsNullOrEmpty(moduleName) && moduleName != "*") {
                beConfigurations = beConfigurations.Where(config => config.ModuleName == moduleName).ToList();
            }

            if (!string.IsNullOrEmpty(configName)) {
                beConfigurations = beConfigurations.Where(config => config.Name == configName).ToList();
            }

            return beConfigurations;
        }

        /// <summary>
        /// 指定したアプリケーション設定を共通データベースに格納します。
        /// </summary>
        /// <param name="beConfiguration"><see cref="BECommonConfiguration"/> 型のインスタンス。</param>
        public bool SetAppConfiguration(BECommonConfiguration beConfiguration)
        {
            // A null argument returns false without touching the database.
            if (beConfiguration == null) {
                return false;
            }

            if (string.IsNullOrEmpty(beConfiguration.ModuleName)) {
                // テーブルのキーとして必要な値を補う。
                beConfiguration.ModuleName = "*";
            }

            List<BECommonConfiguration> beConfigurations = new List<BECommonConfiguration> { beConfiguration };

            var bcConfigurations = this.m_DataAccess.SelectAppConfigurations(this.AppId, null);
            // Upsert keyed by module and name: a matching stored setting is updated, and anything
            // else is inserted.
            if (bcConfigurations.Exists(config => config.ModuleName == beConfiguration.ModuleName && config.Name == beConfiguration.Name)) {
                this.m_DataAccess.UpdateAppConfigurations(this.AppId, beConfigurations);
            } else {
                this.m_DataAccess.InsertAppConfigurations(this.AppId, beConfigurations);
            }
            return true;
        }
        #endregion

        #region アドイン情報の保守操作に関するメソッド

        /// <summary>
        /// カスタマイズ用アドイン情報の <see cref="BECommonAddinInfo"/> のコレクションを取得します。
        /// </summary>
        /// <param name="appId">検索条件とする製品コード。既定値 は null で、その場合はインスタンスの製品コードを使用する。</param>
        /// <param name="byCache">メモリ上にキャッシュされたコレクションを使用する場合は true。キャッシュが無効な場合は共通データベースから取得してキャッシュする。</param>
        public List<BECommonAddinInfo> GetAddinInfos(string appId = null, bool byCache = true)
        {
            // With byCache false, the cache is neither read nor written, so the result always
            // comes fresh from the database.
            if (byCache && !s_AddinInfosCache.IsDirty) {
                return s_AddinInfosCache.Value;
            }

            List<BECommonAddinInfo> addins = this.m_DataAccess.SelectAddinInfos(appId ?? AppId);
            if (byCache) {
                s_AddinInfosCache.SetValue(addins);
            }

            return addins;
        }

        /// <summary>
        /// 指定したアドインの情報を削除します。
        /// </summary>
        public bool ClearAddinInfo(string addinId)
        {
            int modified = 0;

            var bcDataArea = new BCCommonDataArea();
            // The add-in's data in the data areas is removed first. Only when that succeeds is its
            // info row deleted.
            var resultOfData = bcDataArea.ClearAddin_Internal(null, addinId);
            if (resultOfData.Status == BusinessStatus.Succeeded)
            {
                modified = m_DataAccess.DeleteAddinInfo(AppId, addinId);
            }
            else
            {
                this.BusinessResult.ErrorCode = this.MethodCode + "426";
                this.BusinessResult.ErrorMessage = "データ領域からアドインのデータを削除できませんでした。";
                this.BusinessResult.InnerResult = resultOfData;
                return false;
            }

            if (0 < modified) {
                s_AddinInfosCache.SetDirty();
            }

            return true;
        }

        /// <summary>
        /// 登録されているアドインのスクリプトパッケージを展開します。
        /// </summary>
        public bool DeployAddinScripts()
        {
            // The deploy root is created up front; each group's scripts are fetched in one query
            // and unpacked there.
            string deployRoot = AddinDeploySettings.GetDeployRoot(AppId);
            Tool.CreateDirectory(deployRoot);

            const long MaxScriptPackageSize = 1048576L; // 1MB

            // 大容量のアドイン情報を複数のグループに分けて処理する。
            var addinGroupList = new List<List<BECommonAddinInfo>>();

            var tempAddins = new List<BECommonAddinInfo>();

            var deploySettings = new AddinDeploySettings(AppId);
            List<BECommonAddinInfo> beAddins = this.GetAddinInfos(null, true);
            // Only add-ins that ShouldDeploy selects against the deploy settings are prepared and
            // grouped.
            foreach (var beAddin in beAddins.Where(x => x.ShouldDeploy(deploySettings))) {
                beAddin.PrepareDeploy(deploySettings);

                tempAddins.Add(beAddin);

                // A group closes as soon as its total package size reaches 1 MB. Packages of 600
                // KB, 500 KB and 200 KB give one group of the first two (1,126,400 bytes) and a
                // second group holding the third.
                if (MaxScriptPackageSize <= tempAddins.Sum(x => x.Script.PackageSize)) {
                    addinGroupList.Add(tempAddins);
                    tempAddins = new List<BECommonAddinInfo>();
                }
            }
            if (tempAddins.Any()) {
                addinGroupList.Add(tempAddins);
            }

            foreach (var addins in addinGroupList) {
                var ids = addins.Select(x => x.Id).ToList();
                var scripts = this.m_DataAccess.SelectAddinScripts(AppId, ids);

                foreach (var beAddin in addins) {
                    var script = scripts.FirstOrDefault(x => x.AddinId == beAddin.Id);
                    // An add-in without a stored script is skipped, and its deploy status is not
                    // applied.
                    if (script == null) {
                        continue;
                    }

                    script.ScriptPackagePath = deployRoot;
                    bool isSucceeded = script.DeployPackage();
                    beAddin.ApplyDeployItem(deploySettings, isSucceeded ? AddinDeployStatus.Success : AddinDeployStatus.Failure);
                }
            }

            // Verify decides overall success from the recorded statuses. On failure the message
            // lists at most ten failing add-ins by id, name and status.
            if (!deploySettings.Verify()) {
                var sb = new StringBuilder();

                int count = 0;
                int limit = 10;

                var failures = deploySettings.Addins.Where(x => x.DeployStatus != AddinDeployStatus.Success);
                sb.AppendFormat("システムに登録されているアドインに対して、{0} 件のテーブル定義パッケージが正常に展開されませんでした。", failures.Count());
                sb.AppendLine();
                foreach (var failure in failures) {
                    // count is incremented before the comparison, so the eleventh failure triggers
                    // the trailing ellipsis and stops the list.
                    if (limit < ++count) {
                        sb.AppendLine();
                        sb.AppendLine();
                        sb.AppendLine(" ･･･ ");
                        break;
                    }

                    var addinId = failure.AddinId;
                    var name = "不明なアドイン";
                    var status = Tool.GetEnumFieldText(typeof(AddinDeployStatus), failure.DeployStatus);
                    var addin = beAddins.FirstOrDefault(x => x.Id == addinId);
                    if (addin != null) {
                        name = addin.Name;
                    }

                    sb.AppendLine();
                    sb.AppendFormat("[{2}] {1} ({0})", addinId, name, status);
                }

                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                this.BusinessResult.ErrorMessage = sb.ToString();
                return false;
            }

            return true;
        }
        #endregion

        #region Client-API有効化情報の保守操作に関するメソッド

        /// <summary>
        /// Client-APIの有効化情報を共通データベースに格納し、格納されたかどうかを返します。
        /// </summary>
        public bool ActivatePublicApi()
        {
            List<BECommonApiActivation> beApiActivations = this.GetApiActivations(true);

            var collation = this.GetSystemCollation();

            int modified = 0;
            // Vendor ids are compared under the system collation. The rows are read with forUpdate
            // true before deciding between update and insert.
            if (beApiActivations.Any(beApi => StringTool.Equals(beApi.VendorId, this.ApiActivation.VendorId, collation))) {
                modified = this.m_DataAccess.UpdateApiActivation(this.AppId, this.ApiActivation);
            } else {
                modified = this.m_DataAccess.InsertApiActivation(this.AppId, this.ApiActivation);
            }
            // Exactly one affected row counts as success; otherwise false is returned without an
            // error message.
            if (modified != 1) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Client-APIの有効化情報を削除し、削除したかどうかを返します。
        /// </summary>
        public bool EraseApiActivation()
        {
            // Anything but exactly one deleted row fails with suffix 461, for example when the
            // vendor's row was already removed.
            if (this.m_DataAccess.DeleteApiActivation(this.AppId, this.ApiActivation.VendorId) != 1) {
                this.BusinessResult.ErrorCode = this.MethodCode + "461";
                this.BusinessResult.ErrorMessage = "指定したClient-APIのアクティベーション情報を削除できませんでした。" + Environment.NewLine + "既に削除されている可能性があります。";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 共通データベースから、すべてのClient-APIの有効化情報を取得し返します。
        /// </summary>
        /// <param name="forUpdate">取得する行を更新用に排他制御するかどうか。</param>
        public List<BECommonApiActivation> GetApiActivations(bool forUpdate)
        {
            var myForUpdate = forUpdate;
            return this.m_DataAccess.SelectApiActivations(this.AppId, myForUpdate);
        }

        /// <summary>
        /// Client-APIが使用可能な状態かどうかを返します。
        /// </summary>
        public bool VerifyPublicApiLicense()
        {
            // In a multi-product setup the subscription is queried. A license-manager product
            // needs CanAppStart, any other product needs stored activations, and a query failure
            // gives suffix 464. Outside multi, only the activations are checked.
            if (IsMulti(out var aliasName)) {
                SubscriptionFacade subs = new SubscriptionFacade(new SubscriptionProductInfo(AppId, "Multi", aliasName), null);
                try {
                    subs.Initialize(false);
                    if (subs.IsLicenseManagerTarget) {
                        return this.VerifyPublicApiLicense_ByLicenseManager(subs);
                    } else {
                        // ライセンス管理の対象ではない。
                        return VerifyPublicApiLicense_ByApiActivations();
                    }
                } catch (SubscriptionException ex) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "464";
                    this.BusinessResult.ErrorMessage = "サブスクリプションライセンスの問い合わせに失敗したため、Client-API を利用できません。" + Environment.NewLine + Environment.NewLine + "[エラー詳細]" + Environment.NewLine + ex.Message;
                    return false;
                }
            } else {
                return VerifyPublicApiLicense_ByApiActivations();
            }
        }
        /// <summary>
        /// サブスクリプションライセンスにより、アプリケーションを開始可能かどうかを確認します。
        /// </summary>
        private bool VerifyPublicApiLicense_ByLicenseManager(SubscriptionFacade subscriptionFacade)
        {
            // Fails with suffix 463 when the subscription says the application cannot start.
            if (!subscriptionFacade.CanAppStart()) {
                this.BusinessResult.ErrorCode = this.MethodCode + "463";
                this.BusinessResult.ErrorMessage = "アプリケーションを開始可能ではないため、Client-API を利用できません。";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Client-APIの有効化情報が登録されているかどうかを確認します。
        /// </summary>
        private bool VerifyPublicApiLicense_ByApiActivations()
        {
            // At least one stored activation row is required, read without an update lock.
            if (this.GetApiActivations(false).Count <= 0) {
                // 少なくともひとつの有効化情報が必要とする。
                this.BusinessResult.ErrorCode = this.MethodCode + "462";
                this.BusinessResult.ErrorMessage = "Client-APIが有効化されていないため利用できません。" + Environment.NewLine + "事前に「Client-APIの有効化」ツールを使用して、必要なベンダー情報を登録する必要があります。";
                return false;
            }
            
            return true;
        }
        #endregion

        #region カレント数値管理テーブルに関する保守メソッド
        /// <summary>
        /// 対象の製品領域のアプリケーション設定に、この製品のCAL数を格納し、格納したかどうかを返します。
        /// </summary>
        /// <param name="targetAppId">CAL数を格納する先の製品コード。</param>
        public bool PublishCal(string targetAppId)
        {
            // Acts only when the target product has system info. A missing edition returns false,
            // while a computed count of zero stores nothing and still returns true.
            if (0 < this.m_DataAccess.SelectCountAppSystemInfo(targetAppId)) {
                var beEditionInfo = this.GetEditionInfo(true);
                if (beEditionInfo == null) {
                    return false;
                }

                var count = beEditionInfo.CalculateCalCount();
                if (0 < count) {
                    // The setting is named after this context's product code, so each source
                    // product keeps one CAL entry per target, which CalculatePublishedCal sums.
                    var name = string.Format("CAL:{0}", this.m_Context.AppId);
                    this.m_DataAccess.InsertCalConfiguration(targetAppId, null, name, count);
                }
            }

            return true;
        }

        /// <summary>
        /// アプリケーション設定（Common_App_Configuration）に格納されている「CAL:」で始まる名前を持つレコードの値を合計して取得します。
        /// </summary>
        public int CalculatePublishedCal()
        {
            // Sums every User-scope setting whose name starts with "CAL:" in any case and whose
            // value parses as an integer. For example, 5, 3 and "x" sum to 8.
            return this.m_DataAccess
                .SelectAppConfigurations(this.m_Context.AppId, ConfigurationScope.User)
                .Where(x => x.Name.StartsWith("CAL:", StringComparison.OrdinalIgnoreCase))
                .Where(x => int.TryParse(x.Value, out int result))
                .Sum(x => int.Parse(x.Value));
        }
        #endregion

        #region 共通システムの障害復旧に関するメソッド
        /// <summary>
        /// 対象の製品領域情報を共通データベースから削除し、削除されたかどうかを返します。
        /// </summary>
        public bool EraseSystem()
        {
            string filtering = null;
            // If reading the unit id throws, filtering stays null and the cleanup covers the
            // product without a unit filter.
            try {
                filtering = this.m_Context.UnitId;
            } catch (TormetoException) {
                // 資源管理番号を取得できない場合は、絞り込みを行わない。
            }

            // With a unit filter, the erase is refused while any data area exists, and the message
            // includes their count.
            if (!string.IsNullOrEmpty(filtering)) {

                var beDataAreas = new BCCommonDataArea().GetAll_Internal(null);
                if (0 < beDataAreas.Count) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "500";
                    this.BusinessResult.ErrorMessage = string.Format("データ領域が {0} 件存在しているため、システム領域情報を削除できませんでした。", beDataAreas.Count);
                    return false;
                }
            }
            // The registered cleanup plugin runs before the table rows are deleted, with the same
            // product and filter.
            var cleaner = DACommonSystem.CreateBCAppSystemCleanup();
            {
                if (cleaner != null) {
                    cleaner.OnCleanupSystem(m_Context.AppId, filtering);
                }
            }

            // One product code gets an extra cleanup; the comparison is case-insensitive through
            // ToUpper.
            if (this.m_Context.AppId.ToUpper() == "ICC") {
                var cleanerICC = DACommonSystem.CreateICCSystemCleanup();
                if (cleanerICC != null) {
                    cleanerICC.OnCleanupSystem(m_Context.AppId, filtering);
                }
            }

            // All table records for the product and filter are deleted, then the system-info
            // caches are dirtied so later reads reload.
            this.m_DataAccess.DeleteAllTableRecords(this.m_Context.AppId, filtering);

            SetSystemInfoCacheDirty();

            return true;
        }

        /// <summary>
        /// 指定した製品コードに対応する資源管理番号を取得します。
        /// </summary>
        public string GetUnitIdByAppId(string appId)
        {
            return this.m_DataAccess.SelectUnitIdByAppId(appId);
        }

        /// <summary>
        /// サポート用の診断パスワードを認証します。
        /// </summary>
        /// <param name="date">診断パスワードの基準日。</param>
        /// <param name="hashedPassword">診断パスワードの文字列。</param>
        public bool CertifyForSupport(IntDate date, string hashedPassword)
        {
            // Delegates to the overload that takes an error-code suffix, passing 450.
            return this.CertifyForSupport(date, hashedPassword, "450");
        }

        /// <summary>
        /// アプリケーションで操作権限のあるデータベースの名称コレクションを取得できます。
        /// </summary>
        /// <param name="unitId">検索対象となるコンピューター資源管理番号。</param>
        /// <returns>製品領域のデータベース名称のコレクション。</returns>
        public List<string> FindDatabases(string unitId)
        {
            var retList = new List<string>();

            // Only the system area and databases starting with the data-area prefix are returned;
            // an empty list comes back when the list query fails.
            BusinessEntityResult<List<string>> listResult = this.m_BCDatabaseManager.GetAllDatabases_Internal();

            if (listResult.Status == BusinessStatus.Succeeded) {
                var dbs = listResult.Target;

                // This overwrites the session's UnitId as a side effect, so names built later use
                // this unit.
                m_Context.Session.UnitId = unitId;

                var masterDatabaseName = m_Context.SystemAreaName;

                // データ領域名の管理番号部分を除いた接頭辞。
                var dataAreaNamePrefix = m_Context.Session.MakeDataAreaName(0);
                // The last four characters of data area 0's name are dropped, and any database
                // starting with what remains counts as a data area.
                dataAreaNamePrefix = dataAreaNamePrefix.Substring(0, dataAreaNamePrefix.Length - 4);

                var filtered = dbs.Where(
                    db => db == masterDatabaseName || db.StartsWith(dataAreaNamePrefix));
                retList.AddRange(filtered);
            }

            return retList;
        }

        /// <summary>
        /// データベースをデタッチします。
        /// </summary>
        /// <param name="databaseName">デタッチするデータベースの名前。</param>
        public void DetachDatabase(string databaseName)
        {
            var result = this.m_BCDatabaseManager.DetachDatabase_Internal(databaseName);
            if (result.Status == BusinessStatus.Failed) {
                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                this.BusinessResult.ErrorMessage = string.Format("データ領域 '{0}' のデタッチに失敗しました。", databaseName);
                this.BusinessResult.InnerResult = result;
            }
        }
        #endregion

        #region 共通情報項目のバージョン管理
        /// <summary>
        /// Common_Global_SystemInfo テーブルに格納されている共通データベースのバージョンがプログラムが要求するバージョン以上かどうかを返します。
        /// </summary>
        /// <param name="dbDataVersion">データベースに格納されている共通データベースのバージョン。取得できない場合は "1.0"。</param>
        private bool IsLatestCommonDataVersion(out string dbDataVersion)
        {
            // On the false paths dbDataVersion becomes "1.0" when no version could be read.
            // Callers pass that value to the select queries and do not cache the result.
            dbDataVersion = null;

            if (!this.ReadVersionSettings()) {
                if (string.IsNullOrEmpty(dbDataVersion))
                    dbDataVersion = "1.0";
                return false;
            }

            string basisVersion = this.VersionSettings.CommonDataVersion;

            // A clean cache is used as it is; otherwise the database is read, and only a non-empty
            // value is cached.
            if (!s_CommonDataVersionCache.IsDirty) {
                dbDataVersion = s_CommonDataVersionCache.Value;
            } else {

                dbDataVersion = this.m_DataAccess.SelectGlobalSystemDataVersion();
                if (!string.IsNullOrEmpty(dbDataVersion)) {
                    s_CommonDataVersionCache.SetValue(dbDataVersion);
                }
            }

            if (string.IsNullOrEmpty(basisVersion) || string.IsNullOrEmpty(dbDataVersion)) {

                if (string.IsNullOrEmpty(dbDataVersion))
                    dbDataVersion = "1.0";

                return false;
            }

            // True when the database is at least the program's required version. For example,
            // required 2.0 with stored 2.1 is true, while stored 1.9 is false.
            return (VersionSettings.Compare(basisVersion, dbDataVersion) <= 0);
        }

        /// <summary>
        /// 共通システム情報の公開可能な項目をメモリ上に取得し、取得できたかどうかを返します。
        /// </summary>
        public bool RetrievePublicSystemInfo()
        {
            // A clean shared cache supplies the value. When the instance already holds info, it
            // returns true without touching the database.
            if (!s_PublicSystemInfoCache.IsDirty) {
                this.PublicSystemInfo = s_PublicSystemInfoCache.Value;
            }
            if (this.PublicSystemInfo != null)
                return true;

            string comparedVersion;

            // isCachable is true only when the database version meets the program's, and older
            // schemas are never cached.
            var isCachable = this.IsLatestCommonDataVersion(out comparedVersion);

            this.PublicSystemInfo = this.m_DataAccess.SelectPublicSystemInfo(this.AppId, comparedVersion);

            // StatusInfo, when set, supplies the alias that selects the edition overlay.
            if (this.StatusInfo != null) {
                this.AppAlias = this.StatusInfo.AppAlias;
            }

            // 共通エディション情報の値で上書きする。
            if (!string.IsNullOrEmpty(this.AppAlias)) {
                BECommonEditionInfo beEdition = this.GetEditionInfo(true);
                if (beEdition != null) {
                    this.PublicSystemInfo.SetFromEditionInfo(beEdition);
                    // Caching happens only when an edition was found, so info without an edition
                    // overlay is reloaded on each call.
                    if (isCachable) {
                        s_PublicSystemInfoCache.SetValue(this.PublicSystemInfo);
                    }
                }
            }

            return (this.PublicSystemInfo != null);
        }

        /// <summary>
        /// 共通システム情報をメモリ上に取得し、取得できたかどうかを返します。
        /// </summary>
        public bool RetrieveSystemInfo()
        {
            // The session's alias, when present, overrides AppAlias before the edition overlay is
            // chosen.
            if (!String.IsNullOrEmpty(this.m_Context.Session.AppAlias)) {
                this.AppAlias = this.m_Context.Session.AppAlias;
            }

            if (!s_SystemInfoCache.IsDirty) {
                this.SystemInfo = s_SystemInfoCache.Value;
            }
            if (this.SystemInfo != null)
                return true;

            string comparedVersion;

            var isCachable = this.IsLatestCommonDataVersion(out comparedVersion);

            this.SystemInfo = this.m_DataAccess.SelectSystemInfo(this.AppId, comparedVersion);

            // 共通エディション情報の値で上書きする。
            if (!string.IsNullOrEmpty(this.AppAlias)) {
                BECommonEditionInfo beEdition = this.GetEditionInfo(true);
                // The full info is overlaid through its public-info base type, so only fields that
                // SetFromEditionInfo covers are replaced.
                if (beEdition != null) {
                    ((BECommonPublicSystemInfo)this.SystemInfo).SetFromEditionInfo(beEdition);
                    if (isCachable) {
                        s_SystemInfoCache.SetValue(this.SystemInfo);
                    }
                }
            }

            return (this.SystemInfo != null);
        }

        /// <summary>
        /// 共通データベースからすべてのエディションとそのモジュール情報を取得し、取得できたかどうかを返します。
        /// </summary>
        public bool RetrieveEditions()
        {
            // A non-empty list is reused. An empty one triggers a reload, so a product with no
            // editions is queried on every call.
            if (this.Editions != null && 0 < this.Editions.Count) {
                return true;
            }

            this.Editions = this.m_DataAccess.SelectAppEditions(this.AppId, null);

            List<BECommonModuleInfo> beModules = this.m_DataAccess.SelectAppModules(this.AppId, null, null);
            foreach (var beModule in beModules) {
                // Modules whose alias matches no edition are dropped.
                var beEdition = this.Editions.Find(edition => edition.AppAlias == beModule.AppAlias);
                if (beEdition != null) {
                    beEdition.Modules.Add(beModule);
                }
            }

            return (this.Editions != null && 0 < this.Editions.Count);
        }

        /// <summary>
        /// 現在のエディションの <see cref="BECommonEditionInfo"/> のインスタンスを取得します。
        /// </summary>
        /// <param name="byCache">メモリ上にキャッシュされた状態の <see cref="BECommonEditionInfo"/> のインスタンスを取得する場合は true。キャッシュが無効な場合は共通データベースから取得してキャッシュする。</param>
        public BECommonEditionInfo GetEditionInfo(bool byCache)
        {
            // A clean cache is returned as it is, including a cached null. With byCache false the
            // cache is bypassed for reading and is not written.
            if (byCache && !s_EditionInfoCache.IsDirty) {
                return s_EditionInfoCache.Value;
            }

            string comparedVersion;

            var isCachable = this.IsLatestCommonDataVersion(out comparedVersion);

            var beEditionInfo = this.m_DataAccess.SelectEditionInfo(this.AppId, this.AppAlias, comparedVersion);

            if (beEditionInfo != null) {
                beEditionInfo.Modules = this.m_DataAccess.SelectModuleInfos(
                    this.AppId, this.AppAlias, comparedVersion);
            }

            ActivationProduct currentProduct = null;

            // The cloud server type takes licenses from the sign-in session. Multi-product setups
            // take them from the subscription config, and the current app name is set in either
            // case when an edition exists.
            if (DACommonFactory.Instance.ServerType == DatabaseServerType.TormetoCloudSql) {
                LoadLicenseForSaaS(beEditionInfo);
            } else if (beEditionInfo != null && IsMulti(out _)) {
                currentProduct = new TormetoLicenseConfig(AppId, "Multi").Load(this.AppAlias);

                beEditionInfo.SetSubscriptionLicenses(currentProduct);
            }
            if (beEditionInfo != null) {
                beEditionInfo.SetCurrentAppName(currentProduct);
            }

            // Cached only when byCache is true and the schema version is current, so an older
            // schema is always read fresh.
            if (byCache && isCachable) {
                s_EditionInfoCache.SetValue(beEditionInfo);
            }

            return beEditionInfo;
        }

        /// <summary>
        /// 複数の製品を切り替えて使用する構成かどうかを判定し、判定結果を返します。
        /// </summary>
        /// <param name="currentAppAlias">設定ファイルに指定されている現在のアプリケーション名。</param>
        /// <returns>複数の製品を切り替えて使用する構成の場合は true。そうでなければ false。</returns>
        private static bool IsMulti(out string currentAppAlias)
        {
            currentAppAlias = null;

            var context = CallContextAccessor.GetBPContext();

            // Calling this in a web environment throws; only the non-web server config is read.
            if (ServiceEnvironment.IsWeb || context.Session.WebServiceEnvironment) {
                throw new InvalidOperationException("BCCommonSystemMethodContext.IsMulti メソッドをWeb実行環境で呼び出すことは想定しません。");
            }

            using (ApplicationConfigReader appConfig = ApplicationConfigReader.FromServer(false)) {
                currentAppAlias = appConfig.AppAlias;
                // Multi means the config's original alias is exactly "Multi". The out value is the
                // resolved current alias either way.
                return appConfig.OriginalAppAlias == "Multi";
            }
        }

        /// <summary>
        /// SaaS版の認証セッションから、エディションおよびモジュールのライセンスキーとその有効性を取得します。
        /// </summary>
        private static void LoadLicenseForSaaS(BECommonEditionInfo beEditionInfo)
        {
            // Null input and web environments are ignored. Otherwise the edition first becomes
            // Invalid and gains validity only from the session.
            if (beEditionInfo == null || ServiceEnvironment.IsWeb) {
                return;
            }

            ICertClientSession certClientSession = ServiceUserSelector.Instance.SelectedSession;

            beEditionInfo.Status = EditionStatus.Invalid;

            // Without required modules, the edition takes the session's key when the app is valid.
            // With modules, each required module is checked, and the edition becomes valid when
            // any module is valid.
            if (!ServiceHelper.IsModuleRequired) {
                // エディションのライセンスキー、ライセンス有効性を取得する
                if (certClientSession.AppValid == ServiceValid.Valid) {
                    beEditionInfo.License = certClientSession.LicenseKey;
                    beEditionInfo.ValidateLicense();
                }
            } else {
                // モジュールのライセンスキー、ライセンス有効性を取得する
                if (beEditionInfo.Modules == null) {
                    return;
                }

                var targetModules = beEditionInfo.Modules.Where(x => ServiceHelper.ModuleNames.Any(y => x.ModuleName == y));
                foreach (var beModuleInfo in targetModules) {
                    var moduleName = beModuleInfo.ModuleName;
                    var valid = certClientSession.GetModuleValid(moduleName);
                    var endDate = (IntDate)certClientSession.GetModuleEndDate(moduleName);
                    // A module whose end date is set and earlier than the certification date
                    // counts as expired even when the session reports it valid.
                    var expired = (endDate != IntDate.Empty && endDate < ServiceHelper.GetCertDate());
                    if (valid == ServiceValid.Valid && !expired) {
                        beModuleInfo.License = certClientSession.GetModuleLicenseKey(moduleName);
                        beModuleInfo.ValidateLicense();
                    } else {
                        beModuleInfo.Status = EditionStatus.Invalid;
                    }
                }

                // 有効なモジュールが存在したらエディションを有効にする
                if (targetModules.Any(x => x.Status == EditionStatus.Valid)) {
                    beEditionInfo.Status = EditionStatus.Valid;
                }
            }

            // 追加ライセンスキーのライセンスキー、ライセンス有効性を取得する
            LoadOptionLicenseForSaaS(beEditionInfo);
        }

        /// <summary>
        /// SaaS版の認証セッションから、追加ライセンスキーとその有効性を取得します。
        /// </summary>
        private static void LoadOptionLicenseForSaaS(BECommonEditionInfo beEditionInfo)
        {
            ICertClientSession certClientSession = ServiceUserSelector.Instance.SelectedSession;

            // An option key is copied only when the session reports that option valid, and only
            // then is it revalidated.
            Func<BECommonOptionLicense, BECommonOptionLicenseTemplate, bool> CheckValidAndLoadLicenseKey =
                (beOptionLicense, template) => {
                    if (certClientSession.GetOptionValid(template.OptionId) == ServiceValid.Valid) {
                        beOptionLicense.License =
                            certClientSession.GetOptionLicenseKey(template.OptionId);
                        return true;
                    }
                    return false;
                };

            // エディションの追加ライセンスキーを有効化する
            foreach (var template in BECommonEditionInfo.OptionLicenseTemplates) {
                var beOptionLicense = beEditionInfo.OptionLicenses.FirstOrDefault(x => x.Index == template.Index);
                if (beOptionLicense != null && CheckValidAndLoadLicenseKey(beOptionLicense, template)) {
                    beEditionInfo.ValidateOptionLicense(beOptionLicense.Index);
                }
            }

            // Module option keys are loaded only for required modules that exist on the edition
            // and have a template list.
            if (ServiceHelper.IsModuleRequired && beEditionInfo.Modules != null) {
                // モジュールの追加ライセンスキーを有効化する
                foreach (var moduleName in ServiceHelper.ModuleNames) {
                    var beModuleInfo = beEditionInfo.Modules.FirstOrDefault(x => x.ModuleName == moduleName);
                    if (beModuleInfo != null) {
                        if (BECommonEditionInfo.ModuleOptionLicenseTemplates.ContainsKey(moduleName)) {
                            foreach (var template in BECommonEditionInfo.ModuleOptionLicenseTemplates[moduleName]) {
                                var beOptionLicense =
                                    beModuleInfo.OptionLicenses.FirstOrDefault(x => x.Index == template.Index);
                                if (beOptionLicense != null && CheckValidAndLoadLicenseKey(beOptionLicense, template)) {
                                    beModuleInfo.ValidateOptionLicense(beOptionLicense.Index);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 共通オプションライセンスの状態取得に関するメソッド

        /// <summary>
        /// 指定した追加ライセンスキーが有効かどうかを返します。
        /// </summary>
        public bool GetOptionLicenseStatus(string moduleName, int index)
        {
            // An empty instance alias is filled from the session. A PublicAPI session substitutes
            // its edition as the alias.
            if (string.IsNullOrEmpty(this.AppAlias) && !string.IsNullOrEmpty(m_Context.Session.AppAlias)) {
                this.AppAlias = m_Context.Session.AppAlias;
            }

            if (this.m_Context.Session.AppAlias == "PublicAPI") {
                this.AppAlias = this.m_Context.Session.Edition;
            }

            // An index without a template returns false before any license is read.
            bool validIndex = false;
            if (string.IsNullOrEmpty(moduleName)) {
                validIndex = BECommonEditionInfo.ExistsOptionLicenseTemplate(index);
            } else {
                validIndex = BECommonEditionInfo.ExistsModuleOptionLicenseTemplate(moduleName, index);
            }
            if (validIndex) {

                // On the web, availability comes from the session slot's license count for product
                // code plus option id; any positive count means valid.
                if (ServiceEnvironment.IsWeb) {
                    BECommonOptionLicenseTemplate beCommonOptionLicenseTemplate = null;
                    if (string.IsNullOrEmpty(moduleName)) {
                        beCommonOptionLicenseTemplate = BECommonEditionInfo.OptionLicenseTemplates.FirstOrDefault(x => x.Index == index);
                    } else {
                        List<BECommonOptionLicenseTemplate> licenseTemplate;
                        if (BECommonEditionInfo.ModuleOptionLicenseTemplates.TryGetValue(moduleName, out licenseTemplate)) {
                            beCommonOptionLicenseTemplate = licenseTemplate.FirstOrDefault(x => x.Index == index);
                        }
                    }
                    if (beCommonOptionLicenseTemplate != null && !string.IsNullOrEmpty(beCommonOptionLicenseTemplate.OptionId)) {
                        var name = string.Format("{0}{1}", this.AppId, beCommonOptionLicenseTemplate.OptionId);
                        var count = ServiceEnvironment.SessionSlot.GetServiceLicense(name);
                        return (count.HasValue && 0 < count.Value);
                    }
                    return false;
                } else {

                    if (!string.IsNullOrEmpty(this.AppAlias)) {
                        BECommonOptionLicense beOptionLicense = null;

                        // Reads the edition fresh, bypassing the cache. Trial or VisitorUse
                        // editions treat any existing option entry as valid, and other editions
                        // need a Valid status.
                        BECommonEditionInfo beEdition = this.GetEditionInfo(false);

                        if (string.IsNullOrEmpty(moduleName)) {
                            beOptionLicense = beEdition.OptionLicenses.FirstOrDefault(x => x.Index == index);
                        } else {
                            var module = beEdition.Modules.FirstOrDefault(x => x.ModuleName == moduleName);
                            if (module != null) {
                                beOptionLicense = module.OptionLicenses.FirstOrDefault(x => x.Index == index);
                            }
                        }

                        if (beOptionLicense != null) {
                            if (beEdition.ContainsOption("Trial")) {
                                return true;
                            }
                            if (beEdition.ContainsOption("VisitorUse")) {
                                return true;
                            }

                            if (beOptionLicense.Status == EditionStatus.Valid) {
                                return true;
                            }
                        }
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// 指定した追加ライセンスキーのCAL数を取得します。
        /// </summary>
        public int GetOptionCalCount(string moduleName, int index)
        {
            // The alias is resolved the same way as in GetOptionLicenseStatus, so both answer for
            // the same edition.
            if (string.IsNullOrEmpty(this.AppAlias) && !string.IsNullOrEmpty(m_Context.Session.AppAlias)) {
                this.AppAlias = this.m_Context.Session.AppAlias;
            }

            if (this.m_Context.Session.AppAlias == "PublicAPI") {
                this.AppAlias = this.m_Context.Session.Edition;
            }

            // An unknown template returns 0. On the web the session slot's count is returned, with
            // null treated as 0.
            var template = BECommonEditionInfo.FindOptionLicenseTemplate(moduleName, index);
            if (template != null) {

                if (ServiceEnvironment.IsWeb) {
                    var count = ServiceEnvironment.SessionSlot.GetServiceLicense(this.AppId + (template.OptionId ?? string.Empty));
                    return (count ?? 0);
                }

                if (!String.IsNullOrEmpty(this.AppAlias)) {

                    BECommonEditionInfo beEdition = this.GetEditionInfo(false);
                    BECommonOptionLicense beOptionLicense = beEdition.FindOptionLicense(moduleName, index);
                    if (beOptionLicense != null) {
                        // Trial and VisitorUse editions count as one CAL. Otherwise the count is
                        // derived from the key through its template.
                        if (beEdition.ContainsOption("Trial") || beEdition.ContainsOption("VisitorUse")) {
                            return 1;
                        }

                        return beOptionLicense.CalculateCalCount(template); // ライセンスキーのCAL数の計算
                    }
                }
            }

            return 0;
        }
        #endregion

        #region 共通システムのログオンユーザーの保守操作に関するメソッド

        /// <summary>
        /// ログオンユーザーがアプリケーション管理者でない場合、共通システム情報のライセンスキーをクリアします。
        /// </summary>
        public void ClearLicensesIfNotAdmin()
        {
            // A log-on user that cannot be found counts as non-admin. SystemInfo must already be
            // loaded, because its licenses are cleared in place.
            bool isAdmin = false;
            if (this.RetrieveLogOnUser()) {
                isAdmin = (this.LogOnUser.AppUserLevel == SystemUserLevel.AppAdmin);
            }
            if (!isAdmin) {
                this.SystemInfo.ClearLicenses();
            }
        }

        /// <summary>
        /// ログオン情報をもとに共通システムユーザー情報を取得し <see cref="LogOnUser"/> プロパティに保持して、取得できたかどうかを返します。
        /// </summary>
        public bool RetrieveLogOnUser()
        {
            // The user is loaded once per instance, and a null result is retried on the next call.
            if (this.LogOnUser != null)
                return true;

            this.LogOnUser = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();

            return (this.LogOnUser != null);
        }
        #endregion

        /// <summary>
        /// 製品の共通システム情報が登録されているかどうかを返します。
        /// </summary>
        public bool ExistAppId()
        {
            // A clean public-info cache is taken as proof of registration. Otherwise exactly one
            // app row must exist.
            if (!s_PublicSystemInfoCache.IsDirty) {
                return true;
            }
            return this.m_DataAccess.SelectCountAppSystemInfo(this.AppId) == 1;
        }

        /// <summary>
        /// 製品の設定ファイルが配置されたフォルダのパスを返します。
        /// </summary>
        internal static string FindAppConfigDirectory(string basePath, string appId)
        {
            // Returns null when no script directory is found, so callers passing the result to
            // Path.Combine or File.Exists must allow for it.
            string scriptDirectory = Tool.FindScriptDirectory(basePath);
            if (string.IsNullOrEmpty(scriptDirectory)) {
                return null;
            }
            return Path.Combine(scriptDirectory, appId);
        }

        /// <summary>
        /// 製品の設定ファイルが配置されたフォルダ内の、指定したファイルのパスを返します。
        /// </summary>
        internal static string FindAppConfigDirectory(string basePath, string appId, string fileName)
        {
            // An empty fileName returns the folder itself.
            string appDirectory = FindAppConfigDirectory(basePath, appId);
            if (string.IsNullOrEmpty(appDirectory)) {
                return null;
            }
            if (!string.IsNullOrEmpty(fileName)) {
                return Path.Combine(appDirectory, fileName);
            }
            return appDirectory;
        }

        /// <summary>
        /// 容量計測の対象となるユーザーデータベースの名称、種類のコレクションを取得します。
        /// </summary>
        /// <returns>ユーザーデータベースの名称、種類のコレクション。</returns>
        public List<BECommonUserDataSize> FindAllAppUserData()
        {
            var retList = new List<BECommonUserDataSize>();

            BusinessEntityResult<List<string>> listResult = this.m_BCDatabaseManager.GetAllDatabases_Internal();

            if (listResult.Status == BusinessStatus.Succeeded) {
                var dbList = listResult.Target;

                // The session unit is switched to the size condition's unit so that the names
                // built below match that unit.
                this.m_Context.Session.UnitId = this.DataSizeCondition.UnitId;

                var applicationName = this.m_Context.Session.AppSeriesName;
                var customerNumber = this.m_Context.Session.CustomerNumberString;

                var systemAreaName = this.m_Context.SystemAreaName;

                var dataAreaNamePrefix = this.m_Context.Session.MakeDataAreaName(0);
                dataAreaNamePrefix = dataAreaNamePrefix.Substring(0, dataAreaNamePrefix.Length - 4);
                var legacyTormetoDbNames = new[] { "TORMETO", "PSHO", "PHO" };

                var tormetoTmlRegexp = "^P[0-9][0-9]TLM";

                // Only names accepted by the size condition are considered, and each is classified
                // in order: system area, data area, app configuration by customer number, then
                // older naming patterns.
                var targetList = dbList.Where(x => this.DataSizeCondition.IsMatchDatabaseName(x));
                foreach (var databaseName in targetList) {
                    BECommonUserDataSize beUserData = null;
                    if (databaseName == systemAreaName) {
                        beUserData = new BECommonUserDataSize();
                        beUserData.DataType = UserDataType.CommonDatabase;
                    } else if (databaseName.StartsWith(dataAreaNamePrefix)) {
                        beUserData = new BECommonUserDataSize();
                        beUserData.DataType = UserDataType.SystemArea;
                    } else if (applicationName.Length <= databaseName.Length && string.CompareOrdinal(databaseName, applicationName.Length, customerNumber, 0, 4) == 0) {
                        beUserData = new BECommonUserDataSize();
                        beUserData.DataType = UserDataType.AppSystemConfiguration;
                    } else {
                        // Each name is tested against the old prefixes and the regex; the first
                        // hit classifies it and ends the search.
                        foreach (var dbName in legacyTormetoDbNames) {
                            if (databaseName.StartsWith(dbName) || Regex.IsMatch(databaseName, tormetoTmlRegexp)) {
                                beUserData = new BECommonUserDataSize();
                                beUserData.DataType = UserDataType.AppSystemConfiguration;
                                break;
                            }
                        }
                    }

                    // Certain name patterns are wrapped in double quotes. One exact name is
                    // replaced with a differently cased quoted form, and all other names are kept
                    // as they are.
                    if (beUserData != null && this.DataSizeCondition.IsTargetDataType(beUserData.DataType)) {
                        if (databaseName == "PCATLMSYS") {
                            beUserData.DatabaseName = "\"PCATLMSys\"";
                        }
                        else if (databaseName.StartsWith("PCATLM") || Regex.IsMatch(databaseName, tormetoTmlRegexp)) {
                            beUserData.DatabaseName = "\"" + databaseName + "\"";
                        }
                        else {
                            beUserData.DatabaseName = databaseName;
                        }
                        
                        retList.Add(beUserData);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// On the cloud server type, returns every database whose name contains the customer number
        /// and matches the size condition, all classed as app configuration. Other server types get
        /// an empty list.
        /// </summary>
        public List<BECommonUserDataSize> FindLegacyAppUserData()
        {
            var retList = new List<BECommonUserDataSize>();

            if (DACommonFactory.Instance.ServerType == DatabaseServerType.TormetoCloudSql) {
                BusinessEntityResult<List<string>> listResult = this.m_BCDatabaseManager.GetAllDatabases_Internal();
                if (listResult.Status == BusinessStatus.Succeeded) {
                    retList = listResult.Target
                        .Where(db => db.Contains(this.m_Context.Session.CustomerNumberString))
                        .Where(db => this.DataSizeCondition.IsMatchDatabaseName(db))
                        .Select(db => new BECommonUserDataSize { DataType = UserDataType.AppSystemConfiguration, DatabaseName = db })
                        .ToList();
                }
            }

            return retList;
        }

        /// <summary>
        /// The size is measured only when switching the context to that database succeeds. A
        /// database error leaves Size as it was.
        /// </summary>
        public void CalculateSize(BECommonUserDataSize userData)
        {
            if (this.m_Context.UnsafeChangeDatabase(userData.DatabaseName, true)) {
                try {
                    userData.Size = this.m_BCDatabaseManager.CalculateSize_Internal();
                } catch (TormetoDBException) {
                }
            }
        }

        /// <summary>
        /// Returns a single total entry; a database error leaves its Size at the default.
        /// </summary>
        public BECommonUserDataSize CalculateTotalSizeInSimple()
        {
            var userData = new BECommonUserDataSize();
            userData.DataType = UserDataType.Unknown;
            userData.DatabaseName = "PCA製品領域の合計";

            try {
                userData.Size = this.m_BCDatabaseManager.CalculateTotalSize_Internal();
            } catch (TormetoDBException) {
            }

            return userData;
        }

        /// <summary>
        /// Because this is an iterator, the session reset runs when the consumer asks for the next
        /// item. With batch 10 and 20 items, it resets after the 10th and again after the 20th, but
        /// only if the caller iterates to the end. A batch of 0 or less never resets.
        /// </summary>
        public IEnumerable<BECommonUserDataSize> EnumerateUserDataWithSessionBlocks(List<BECommonUserDataSize> appUserData)
        {
            int batchSize = this.DataSizeCondition.BatchDatabaseCount;

            int enumCount = 0;
            foreach (var userData in appUserData) {

                yield return userData;

                if (0 < batchSize) {
                    if (batchSize <= ++enumCount) {
                        // コネクションプールをクリアしてセッションを開き直す。
                        this.m_Context.Session.ClearPool();

                        this.m_Context.CloseSession();
                        this.m_Context.OpenMasterSession();
                        enumCount = 0;
                    }
                }

            }
        }

        /// <summary>
        /// 指定したユーザーデータベースのリストの容量情報を計測します。
        /// </summary>
        public void CalculateSizeList(List<BECommonUserDataSize> userDataList)
        {
            // Splits the list into batches, reopening the session between batches. With 25 items
            // and batch 10, the batches are 10, 10 and 5, and the session is reopened twice.
            int batchSize = this.DataSizeCondition.BatchDatabaseCount;

            var logFile = true;

            if (0 < batchSize) {

                int rest = userDataList.Count;
                int skip = 0;
                int take = batchSize;

                while (0 < rest) {

                    if (0 < skip) {
                        // コネクションプールをクリアしてセッションを開き直す。
                        this.m_Context.Session.ClearPool();

                        this.m_Context.CloseSession();
                        this.m_Context.OpenMasterSession();
                    }

                    var targetList = userDataList.Skip(skip).Take(take).ToList();
                    this.m_BCDatabaseManager.CalculateSizeList_Internal(targetList, logFile);

                    skip += take;
                    rest -= take;
                }
                return;
            }

            this.m_BCDatabaseManager.CalculateSizeList_Internal(userDataList, logFile);
        }

        /// <summary>
        /// 指定したユーザーの、現在のコンピューターに対するシステムユーザー公開鍵情報を <see cref="SystemUserPublicKey"/> プロパティに取得し、取得できたかどうかを返します。
        /// </summary>
        /// <param name="userId">検索条件となるユーザーＩＤ。</param>
        public bool RetrieveSystemUserPublicKey(string userId)
        {
            // A key already loaded is reused. The search matches the user, the current SID and the
            // computer id, and takes the first match.
            if (this.SystemUserPublicKey != null)
                return true;

            var keyCondition = new BECommonSystemUserPublicKeyCondition();
            keyCondition.SystemUserId.SetEqual(userId);
            keyCondition.Sid.SetEqual(Tool.GetSid());
            keyCondition.ComputerId.SetEqual(Tool.GetComputerId());

            BusinessEntityResult<List<BECommonSystemUserPublicKey>> listResult = BCCommonFactory.Instance.CreateBCCommonSystemUserPublicKeyInternal().Find_Internal(keyCondition);
            if (listResult.Status == BusinessStatus.Succeeded) {
                SystemUserPublicKey = listResult.Target.FirstOrDefault();
            }

            return (SystemUserPublicKey != null);
        }

        /// <summary>
        /// 管理用データベース "pcaop" が存在するかどうかを返します。
        /// </summary>
        public bool ExistTormetoOp()
        {
            // Checks a fixed database name on the master session, which finally closes again.
            try {
                this.m_Context.OpenMasterSession();
                return this.m_BCDatabaseManager.ExistDatabase_Internal("pcaop");
            } finally {
                this.m_Context.CloseSession();
            }
        }
        
        /// <summary>
        /// メモリ上のキャッシュを、必要に応じてデータベースから再取得するように無効化します。
        /// </summary>
        internal static void SetSystemInfoCacheDirty()
        {
            // Also invalidates the edition cache; use the overload with true to keep it.
            SetSystemInfoCacheDirty(false);
        }

        /// <summary>
        /// The data-version and add-in caches are never touched here.
        /// </summary>
        internal static void SetSystemInfoCacheDirty(bool ignoreEditionInfoCache)
        {
            s_PublicSystemInfoCache.SetDirty();
            s_SystemInfoCache.SetDirty();
            if (!ignoreEditionInfoCache) {
                s_EditionInfoCache.SetDirty();
            }
        }
        
        /// <summary>
        /// Queries using SystemAreaName as computed from the current session at call time.
        /// </summary>
        internal Guid GetUuid()
        {
            return m_DataAccess.GetUuid(SystemAreaName);
        }

        /// <summary>
        /// 追加ライセンスキーの変更内容。
        /// </summary>
        private class OptionLicenseChangeset
        {
            /// <summary>
            /// Option name from the template, used as the log entry label.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Key before the change; compared with NewLicenseKey so only real changes are logged.
            /// </summary>
            public string OldLicenseKey { get; set; }

            public string NewLicenseKey { get; set; }
        }
    }
}
