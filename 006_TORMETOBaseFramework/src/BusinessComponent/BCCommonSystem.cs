/*
 * Handles the system-area work of the business layer. This covers connection and status checks
 * during setup, creating and initializing the system area and its logins, version updates and
 * conversion, system-setting changes, information queries, add-ins, Client-API activation, license
 * counts, area identity hashes, erasure, support-only database access and storage usage. Most
 * methods create a result object and build a BCCommonSystemMethodContext around it. They then set
 * MethodCode, open a system session where needed and queue constraints. When CheckConstraints
 * reports Error they return that result at once. Multi-step methods stop at the first context step
 * that returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.SaasClient;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.BusinessComponent.Communicator;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムに関するビジネスロジック向けのビジネスコンポーネントです。
    /// </summary>
    /// <remarks>
    /// <para>アプリケーションのカスタマイズでは、このクラスは使用しません。</para>
    /// </remarks>
    [ExceptionContext(Name, Code, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCCommonSystem : BusinessComponentBase, IBCCommonSystem, IBCCommonSystemInternal
    {
        #region コードフィールド値の定義

        /// <summary>ビジネスコンポーネントコード。</summary>
        internal const string Code = "BCSYS";
        /// <summary>ビジネスコンポーネント名称。</summary>
        internal const string Name = "システム情報";
        /// <summary>業務例外エラーコード。</summary>
        internal const string ExpErrCode = "900";

        /// <summary>ルートメニューUIP値。</summary>
        public const string SystemUnitId = "SystemUnit";
        /// <summary>アプリケーションID値。</summary>
        public const string SystemAppId = "System";

        #endregion
        /// <summary>アプリケーション環境設定を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetAppConfiguration = "BCSYS300";

        /// <summary>データベース接続手段を確認するメソッドのメソッドコードです。</summary>
        private const string MethodCode_CheckDatabaseCertifications = "BCSYS305";

        /// <summary>データベース領域の存在状態を確認するメソッドのメソッドコードです。</summary>
        private const string MethodCode_CheckSystemInitialStatus = "BCSYS310";

        /// <summary>データベースログインを作成するメソッドのメソッドコードです。</summary>
        private const string MethodCode_CreateCommonBuiltinLogin = "BCSYS315";

        /// <summary>システム領域を作成するメソッドのメソッドコードです。</summary>
        private const string MethodCode_CreateSystem = "BCSYS320";

        /// <summary>システム領域情報を初期化するメソッドのメソッドコードです。</summary>
        private const string MethodCode_InitializeAppSystem = "BCSYS330";

        /// <summary>アドイン情報を追加登録するメソッドのメソッドコードです。</summary>
        private const string MethodCode_AddinAppPrograms = "BCSYS335";

        /// <summary>システムユーザーが存在するかどうかを取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ExistSystemUser = "BCSYS340";

        /// <summary>パスワードレス認証によってシステムユーザーが存在するかどうかを取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ExistSystemUserPasswordless = "BCSYS341";

        /// <summary>アプリケーションを有効化するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ActivateApplication = "BCSYS350";

        /// <summary>システム領域のバージョンを更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_UpdateSystemVersion = "BCSYS360";

        /// <summary>init-data.xmlの内容を適用して、システム領域をコンバートするメソッドのメソッドコードです。</summary>
        private const string MethodCode_ConvertSystem = "BCSYS370";

        /// <summary>システムユーザーの管理設定を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifySystemUserPolicy = "BCSYS400";

        /// <summary>ログオン形式を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyLogOnUserInputType = "BCSYS410";

        /// <summary>プログラムバージョンの更新方法を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyProgramVersionUpdateAuthority = "BCSYS415";

        /// <summary>操作履歴の上限値の設定を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyOperationLogLimit = "BCSYS420";

        /// <summary>システム管理者に与えられる権限を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifySystemAdminAuthority = "BCSYS425";

        /// <summary>領域ユーザーの作成制限を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyAreaUserCreateLimit = "BCSYS426";

        /// <summary>クライアントアップデートの管理を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyClientUpdateManageStatus = "BCSYS427";

        /// <summary>パスワードレス認証を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyPasswordlessAuthentication = "BCSYS436";

        /// <summary>物理データパスを更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyDataFolderPath = "BCSYS430";

        /// <summary>ワンタイムパスワード認証設定を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyMultiFactorAuthService = "BCSYS435";

        /// <summary>ライセンスキーを更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyLicenseKey = "BCSYS440";

        /// <summary>ライセンスキーおよび追加ライセンスを更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ModifyLicenseKeyset = "BCSYS441";

        /// <summary>アプリケーションのパターン設定をコピーするメソッドのメソッドコードです。</summary>
        private const string MethodCode_CopyAppPatternSettings = "BCSYS445";

        /// <summary>パターン設定の種類一覧を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetAppPatternSettingsCopyTypes = "BCSYS446";

        /// <summary>公開システム情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetPublicSystemInfo = "BCSYS450";

        /// <summary>システム情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetSystemInfo = "BCSYS451";

        /// <summary>システムユーザー設定を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetSystemUserPolicy = "BCSYS452";

        /// <summary>アプリケーション提供形式情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetEditionInfo_Internal = "BCSYS453";

        /// <summary>システム管理者に与えられる権限を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetSystemAdminAuthority_Internal = "BCSYS454";

        /// <summary>追加ライセンスのライセンス状態を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetOptionLicenseStatus = "BCSYS460";

        /// <summary>追加ライセンスのCAL数を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetOptionCalCount = "BCSYS461";

        /// <summary>メニュー構成情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetMenuConfiguration = "BCSYS500";

        /// <summary>アプリケーション構成情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetAppConfigurationSettings = "BCSYS501";

        /// <summary>アプリケーション構成情報を更新するメソッドのメソッドコードです。</summary>
        private const string MethodCode_SetAppConfigurationSetting = "BCSYS502";

        /// <summary>カスタマイズ用アドイン情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetAddinInfos = "BCSYS503";

        /// <summary>カスタマイズ用アドイン情報を削除するメソッドのメソッドコードです。</summary>
        private const string MethodCode_CleanupAddinInfo = "BCSYS504";

        /// <summary>カスタマイズ用アドインのテーブル定義パッケージを展開するメソッドのメソッドコードです。</summary>
        private const string MethodCode_DeployAddinScripts = "BCSYS505";

        /// <summary>カスタマイズ用アドイン情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetAddinInfos_Internal = "BCSYS506";

        /// <summary>Client-APIのアクティベーション情報を登録するメソッドのメソッドコードです。</summary>
        private const string MethodCode_ActivatePublicApi = "BCSYS510";

        /// <summary>Client-APIのアクティベーションを削除するメソッドのメソッドコードです。</summary>
        private const string MethodCode_EraseApiActivation = "BCSYS520";

        /// <summary>Client-APIのアクティベーション情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetApiActivations = "BCSYS530";

        /// <summary>Client-APIのアクティベーション情報を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_QueryApiActivation = "BCSYS540";

        /// <summary>適用されているライセンスキーに含まれるClient-APIの発行許可のステータスを確認するメソッドのメソッドコードです。</summary>
        private const string MethodCode_VerifyPublicApiRequirement = "BCSYS550";

        /// <summary>Client-APIで使用できるライセンスの数を変更するメソッドのメソッドコードです。</summary>
        private const string MethodCode_PublishCal = "BCSYS560";

        /// <summary>発行されたライセンスを取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_CalculatePublishedCal_Internal = "BCSYS565";

        /// <summary>システム識別値を取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetSystemAreaIdentity = "BCSYS570";

        /// <summary>システムフィンガープリントを取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetSystemAreaFingerprint = "BCSYS580";

        /// <summary>システム領域を削除するメソッドのメソッドコードです。</summary>
        private const string MethodCode_EraseSystem = "BCSYS600";

        /// <summary>アプリケーションで使用するデータベースを取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_FindAppSystemDatabases = "BCSYS610";

        /// <summary>データベースを分離するメソッドのメソッドコードです。</summary>
        private const string MethodCode_DetachAppSystemDatabase = "BCSYS620";

        /// <summary>ストレージ使用量を計算するメソッドのメソッドコードです。</summary>
        private const string MethodCode_CalculateStorageUsage = "BCSYS630";

        /// <summary>UnitIDを取得するメソッドのメソッドコードです。</summary>
        private const string MethodCode_GetUnitId_Internal = "BCSYS640";

        /// <summary>アプリケーション環境設定を取得します。</summary>
        /// <returns>アプリケーション環境設定</returns>
        /// <exception cref="TormetoBCException">アプリケーション環境設定を取得できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Get, Subject = "アプリケーション環境設定", ErrCode = "BCSYS300900")]
        public BIAppConfigurationResult GetAppConfiguration()
        {
            // The result is filled in two passes. The first reader supplies AppId, and the second
            // reader needs that AppId to merge user settings before it can give the database
            // instance. Swapping the two blocks would open the second reader with a null AppId.
            BIAppConfigurationResult result = new BIAppConfigurationResult();
            // Taken once from the current session and passed to both readers, so AppId and
            // DatabaseInstance are read from the same environment, either the web-service side or
            // the local side.
            bool isServer = CallContextAccessor.GetBPContext().Session.WebServiceEnvironment;

            // データベース定義からAppIdを取得する
            using (ApplicationConfigReader config = ApplicationConfigReader.FromServer(isServer))
            {
                result.AppId = config.AppId;
            }

            // データベース定義およびユーザー設定クラスから接続文字列を取得する
            using (ApplicationConfigReader config = ApplicationConfigReader.FromServerWithUserSettings(result.AppId, isServer))
            {
                result.DatabaseInstance = config.DatabaseInstance;
            }

            return result;
        }

        /// <summary>データベースへの接続を確認して、データベース接続手段を返します。</summary>
        /// <param name="serverName">データベースサーバの種類を示す文字列</param>
        /// <returns>データベース接続手段情報</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        /// <remarks>
        /// <para>既にデータベースに接続済みの場合、新たに接続は行わずに最後に接続したときの状況を返します。</para>
        /// <para>一つのデータベースサーバで各認証方式を切り替えられる場合、認証方式ごとに使用可能な状況を取得できます。</para>
        /// <para>(例：SQL Server標準認証 -> Windows認証 -> SQL Server標準認証)</para>
        /// </remarks>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Check, Subject = "データベース接続手段", ErrCode = "BCSYS305900")]
        public BIDatabaseCertificationsResult CheckDatabaseCertifications(string serverName)
        {
            // 戻り値となるbusiness contextを作る
            BIDatabaseCertificationsResult result = new BIDatabaseCertificationsResult();
            // The context is built around the result object it returns, so anything the context
            // records while checking ends up in the object handed back to the caller.
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // データベース接続手段の最終チェック結果を取得する
            bool isServerNotFound;
            // AvailableCertifications is a flag set of the certification modes that can reach
            // serverName. The out flag separately reports that the server itself could not be
            // reached.
            result.AvailableCertifications = methodContext.CheckDatabaseCertifications(serverName, out isServerNotFound);

            // サーバーに接続できなかった場合
            if (isServerNotFound)
            {
                // When the server is unreachable the method stops here. The flags stay as
                // CheckDatabaseCertifications returned them and IsIntegratedSecurityOnly keeps its
                // default, because the probe below needs a reachable server.
                result.ServerNotFound = true;
                return result;
            }

            // NOTE: サーバーに接続できていればエラーはないので次に進む

            // SQL Server認証時には複数認証の判定が必要なため
            AvailableDatabaseCertifications availableBackEndCertifications =
                AvailableDatabaseCertifications.SqlServerCertified
                | AvailableDatabaseCertifications.WindowsCertified
                | AvailableDatabaseCertifications.SqlServerOpCertified;

            // SQL Server認証時にシステム情報を取得できるか
            if (0 < (result.AvailableCertifications & availableBackEndCertifications))
            {
                // 接続手段の優先度が高いものから高々1回だけ接続テストする
                BECommonDbConnection connectionInfo = new BECommonDbConnection();
                // Exactly one mode is chosen, by priority: SqlServerOp, then Windows, then
                // SqlServer. For example, flags of Windows | SqlServer give WindowsCertification,
                // and flags of only SqlServer give SqlServerCertification. Only this one mode is
                // used for the integrated-security probe.
                connectionInfo.ServerName = serverName;
                if (0 < (result.AvailableCertifications & AvailableDatabaseCertifications.SqlServerOpCertified))
                {
                    connectionInfo.CertificationMode = SetupCertificationMode.SqlServerOpCertification;
                }
                else if (0 < (result.AvailableCertifications & AvailableDatabaseCertifications.WindowsCertified))
                {
                    connectionInfo.CertificationMode = SetupCertificationMode.WindowsCertification;
                }
                else if (0 < (result.AvailableCertifications & AvailableDatabaseCertifications.SqlServerCertified))
                {
                    connectionInfo.CertificationMode = SetupCertificationMode.SqlServerCertification;
                }

                // The chosen connection settings must be installed in the context before
                // IsIntegratedSecurityOnly is asked. The probe is made with this single mode, not
                // once per available mode.
                methodContext.InitializeCertificationSettings(connectionInfo);

                // Filled only when at least one of the three database-side flags is present;
                // otherwise the block is skipped and the property keeps its default value.
                result.IsIntegratedSecurityOnly = methodContext.IsIntegratedSecurityOnly();
            }

            return result;
        }

        /// <summary>必要なデータベース領域の存在状態を確認します。</summary>
        /// <param name="beStatus">必要なデータベース領域の状況</param>
        /// <returns>必要なデータベース領域の存在状態</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        /// <remarks>
        /// <para>本メソッドを呼び出す前に、データベースログインを確立する必要があります。</para>
        /// <para>ファイルで指定するデータベースサーバー（今後開く可能性のあるデータベースサーバー）に接続して、指定したデータベース領域の存在状態を返します。</para>
        /// <para>戻り値プロパティの検査結果で正常を返さなかった場合は、データベースログインの確立が完了していません。</para>
        /// </remarks>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Check, Subject = "システム状態", ErrCode = "BCSYS310900")]
        public BISystemStatusResult CheckSystemInitialStatus(BECommonSystemStatus beStatus)
        {
            // 戻り値となるbusiness contextを作る
            BISystemStatusResult result = new BISystemStatusResult();
            // CompatibleMode is switched on before any constraint or read runs, so every later
            // step of this status check sees it set.
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);
            methodContext.CompatibleMode = true;

            // 調査依頼を取得する
            methodContext.StatusInfo = beStatus;

            // MethodCode is assigned before the constraints run, so any constraint error raised
            // below is reported under this method's code.
            methodContext.MethodCode = MethodCode_CheckSystemInitialStatus;

            // 制約をチェックする
            methodContext.CheckConstraint(new ExceptionConstraintVersionSettings());
            // The configuration constraint is applied on its own, ahead of ReadAppConfiguration.
            // It throws when AppId, the database instance or the built-in login name is missing,
            // so the read below never works on an incomplete configuration.
            methodContext.CheckConstraint(new SystemExceptionConstraintConfiguration());
            methodContext.ReadAppConfiguration(result);
            // The two queued constraints are evaluated together by CheckConstraints. The
            // status-argument check accepts a null beStatus and throws only on invalid content.
            // The connection check records error 300 when TestDatabaseConnectionSettings fails,
            // and the method then returns with only the configuration values read so far.
            methodContext.Constraints.Add(new SystemExceptionConstraintStatusArgs());
            methodContext.Constraints.Add(new SystemConstraintDatabaseConnection());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // バージョン情報を取得する
            if (methodContext.ReadVersionSettings())
            {
                // The File* versions are copied only when ReadVersionSettings succeeds. Otherwise
                // they stay unset while the rest of the status is still gathered.
                result.FileProgramVersion = methodContext.VersionSettings.ProgramVersion;
                result.FileAreaDataVersion = methodContext.VersionSettings.AreaDataVersion;
                result.FileSystemDataVersion = methodContext.VersionSettings.SystemDataVersion;
                result.FileCommonDataVersion = methodContext.VersionSettings.CommonDataVersion;
            }

            // システム領域の存在を探す
            result.SystemAreaFound = methodContext.ExistSystemArea();
            // The checks are nested. User lookups only run when both the system area and its
            // public system info exist, and the collation only when the area exists.
            if (result.SystemAreaFound)
            {
                // システム情報の存在を探す
                result.AppSystemInfoFound = methodContext.ExistPublicSystemInfo();
                if (result.AppSystemInfoFound)
                {
                    // システム情報のバージョンを取得する
                    result.PublicSystemInfo = methodContext.PublicSystemInfo;
                    // When public info is found, the common data version comes from it. The else
                    // branch asks GetCommonDataVersion directly, so CommonDataVersion is filled
                    // whenever the system area exists.
                    result.CommonDataVersion = methodContext.PublicSystemInfo.CommonDataVersion;

                    // デフォルト管理者の存在を探す
                    result.AppAdminOriginalFound = methodContext.ExistsAppUser(ApplicationCertifyType.Original, null, SystemUserLevel.AppAdmin);
                    result.AppAdminOSFound = methodContext.ExistsAppUser(ApplicationCertifyType.OS, null, SystemUserLevel.AppAdmin);

                    // デフォルトユーザーの存在を探す
                    SystemUserLevel? systemUserLevel = null;
                    // beStatus may be null here because SystemExceptionConstraintStatusArgs lets
                    // null through. In that case, or when SystemAdminOnlyTarget is false,
                    // systemUserLevel stays null and the daily-user search is not limited by
                    // level.
                    if (beStatus is object && beStatus.SystemAdminOnlyTarget)
                    {
                        systemUserLevel = SystemUserLevel.AppAdmin;
                    }
                    // Daily users are looked for separately for Original and OS certification.
                    // When SystemAdminOnlyTarget is set, both searches are narrowed to the
                    // AppAdmin level.
                    result.AppUserOriginalFound = methodContext.ExistsAppUser(ApplicationCertifyType.Original, AccountUse.Daily, systemUserLevel);
                    result.AppUserOSFound = methodContext.ExistsAppUser(ApplicationCertifyType.OS, AccountUse.Daily, systemUserLevel);
                }
                else
                {
                    // システム情報を取得できなかった場合は、共通データバージョンだけ取得しておく
                    result.CommonDataVersion = methodContext.GetCommonDataVersion();
                }

                // システム領域の照合順序を取得する
                result.Collation = methodContext.GetSystemCollation();
            }

            // The default data path is fetched only on request and does not depend on whether the
            // system area exists, so a fresh server can report it before anything is created.
            if (beStatus is object && beStatus.DefaultDataPathRequired)
            {
                result.DefaultDataPath = methodContext.GetDefaultDataPath();
            }

            return result;
        }

        /// <summary>指定した共通のデータベースログインを作成します。</summary>
        /// <param name="beConnection">データベース接続情報</param>
        /// <returns>実行結果</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Create, Subject = "共通データベースログイン", ErrCode = "BCSYS315900")]
        public BusinessResult CreateCommonBuiltinLogin(BECommonDbConnection beConnection)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // 実行の条件を取る
            methodContext.ConnectionInfo = beConnection;

            // The configuration constraint below runs with IgnoreDatabaseInstance = true, so only
            // AppId and the built-in login name are required at this stage.
            methodContext.MethodCode = MethodCode_CreateCommonBuiltinLogin;

            // 制約をチェックする
            methodContext.CheckConstraint(new SystemExceptionConstraintConfiguration() { IgnoreDatabaseInstance = true });
            // Throws TormetoBCException when beConnection is null or fails its own Validate. These
            // faults surface as exceptions instead of a result error.
            methodContext.CheckConstraint(new SystemExceptionConstraintBuiltinLoginArgs());

            // The connection settings from beConnection are installed before the SQL Server
            // authentication constraint is queued. That constraint calls IsIntegratedSecurityOnly,
            // and here that call happens after the settings are initialized, as in
            // CheckDatabaseCertifications.
            methodContext.InitializeCertificationSettings(beConnection);

            methodContext.Constraints.Add(new SystemConstraintDatabaseNativeCert());
            // An integrated-security-only server makes the queued constraint record error 301, and
            // no login is created.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // データベースログインを作成する
            if (!methodContext.CreateBuiltInServerLogin(true))
            {
                // The argument true here differs from CreateSystem, which passes false when it
                // creates the same built-in login as part of building the system area.
                return result;
            }

            // アプリケーション管理者のデータベースログインを作成する
            if (!methodContext.CreateAppAdminServerLogin())
            {
                // The application administrator login is created only after the built-in login
                // succeeded. A false return from either step leaves the error in result and skips
                // the rest.
                return result;
            }

            // データベース接続が可能になるまで待つ
            methodContext.WaitForDatabaseConnection(10);

            // The boolean from WaitForDatabaseConnection(10) is not inspected; the result carries
            // whatever the earlier steps recorded.
            return result;
        }

        /// <summary>システム領域を作成します。</summary>
        /// <param name="beSetup">システム領域作成情報</param>
        /// <returns>実行結果</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "システム領域の作成", ErrCode = "BCSYS320900")]
        public BusinessResult CreateSystem(BECommonSystemSetup beSetup)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // 実行の条件を取る
            methodContext.SetupInfo = beSetup;

            // MethodCode is set before the constraints are queued, so setup argument and
            // catalog-file errors are reported under this method's code.
            methodContext.MethodCode = MethodCode_CreateSystem;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new SystemExceptionConstraintConfiguration());
            methodContext.Constraints.Add(new SystemExceptionConstraintSetupArgs());
            // All three constraints are checked in one batch. The setup constraint throws on a
            // null or invalid beSetup, when the script directory cannot be found, or when either
            // catalog file is missing there.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Connection settings come from beSetup and must be in place before the first database
            // step below.
            methodContext.InitializeCertificationSettings(beSetup);

            // システム領域を作成する
            if (!methodContext.CreateSystemArea())
            {
                // Creation runs as a fixed chain: area, built-in login (with false), owner change,
                // administrator login, tables and initial data, system info, data-area info,
                // operation area. Each step depends on the ones before it. A false return stops
                // the chain, and steps already done are not undone in this method.
                return result;
            }

            // データベースログインを作成する
            if (!methodContext.CreateBuiltInServerLogin(false))
            {
                return result;
            }

            // システム領域のオーナーを変更する
            if (!methodContext.ChangeSystemAreaOwner())
            {
                return result;
            }

            // アプリケーション管理者のデータベースログインを作成する
            if (!methodContext.CreateAppAdminServerLogin())
            {
                return result;
            }

            // The argument false here contrasts with ConvertSystem, which calls the same method
            // with true when it upgrades an existing area.
            if (!methodContext.CreateTablesWithInitialData(false))
            {
                return result;
            }

            if (!methodContext.CreateSystemInfo())
            {
                return result;
            }

            if (!methodContext.CreateSystemDataAreaInfo())
            {
                return result;
            }

            // 初回作成時に行う、データベースログインの作成を命じる
            if (!methodContext.CreateOperationArea())
            {
                return result;
            }

            // The creation log is written only after every step in the chain returned true.
            methodContext.WriteSystemAreaCreatedLog();

            return result;
        }

        /// <summary>システム領域情報を初期化します。</summary>
        /// <param name="beSystemInit">システム領域情報を初期化する際のパラメータ</param>
        /// <returns>実行結果</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "システム領域情報の初期化", ErrCode = "BCSYS330900")]
        // {./INSTANCE}[@AppName]のシステム領域情報を初期化
        [OperationLogEntry(OperationLogType.Install, "[@AppName]のシステム領域情報を初期化", SystemArea = true)]
        public BusinessResult InitializeAppSystem(BECommonSystemInit beSystemInit)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // 実行の条件を取る
            methodContext.InitInfo = beSystemInit;

            // MethodCode is set before the version, configuration and initialization-argument
            // constraints, so their errors carry this method's code.
            methodContext.MethodCode = MethodCode_InitializeAppSystem;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new SystemExceptionConstraintConfiguration());
            methodContext.Constraints.Add(new SystemExceptionConstraintInitArgs());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // セッションのキーとなるCallerIDを設定する
            if (!string.IsNullOrEmpty(beSystemInit.CallerId))
            {
                // The caller-supplied CallerId is placed on the session before the session is
                // opened, so the new session is opened under that id. An empty CallerId keeps the
                // existing value.
                bpContext.Session.CallerId = beSystemInit.CallerId;
            }
            // A brand-new session with a transaction is opened for the whole initialization,
            // regardless of any session already open.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // アプリケーション情報を作成する
            if (!methodContext.CreateAppSystemInfo())
            {
                // The application info and a cleared program list must exist before the add-in,
                // menu and program configuration steps below fill them in.
                return result;
            }

            // アプリケーションのプログラム情報を初期化する
            if (!methodContext.ClearAppPrograms())
            {
                return result;
            }

            // The try/finally ensures that CleanupAddinWorking runs whether the block finishes,
            // returns early on a false step or throws.
            try
            {
                // カスタマイズ用アドイン情報を作成する
                if (!methodContext.CreateInstalledAddinInfos())
                {
                    return result;
                }

                // メニュー構成情報を作成する
                if (!methodContext.CreateMenuConfig())
                {
                    return result;
                }

                // プログラム制御情報を作成する
                if (!methodContext.CreateProgramLockConfig(false))
                {
                    return result;
                }

                // レポート保存先情報を作成する
                if (!methodContext.CreateProgramPermConfig(false))
                {
                    return result;
                }

                // 帳票情報を作成する
                if (!methodContext.CreateOutputDesignCatalogs())
                {
                    return result;
                }

                // プラグイン実装情報を作成する
                if (!methodContext.CreateBCPluginConfig())
                {
                    return result;
                }

                // システム管理領域の初期データを作成する
                if (!methodContext.CreateCommonInitialData())
                {
                    return result;
                }

                // ユーザ領域の初期データを作成する
                if (!methodContext.CreateAppInitialData())
                {
                    return result;
                }
            }
            finally
            {
                // This runs on every exit from the try block. A failed step still leaves the
                // temporary add-in work cleaned up before the result is returned.
                methodContext.CleanupAddinWorking();
            }

            // 初回アプリケーション管理者ユーザーを作成する
            if (!methodContext.CreateFirstAppAdminUser())
            {
                // The first administrator is created only after all configuration and initial data
                // exist. On any earlier return, CloseSession and the DisableAutoClose call below
                // are not reached.
                return result;
            }

            // The session opened at the top is closed here, before the separate BCCommonDataArea
            // call runs.
            CloseSession();

            // The data-area correction runs in a new BCCommonDataArea after the system session is
            // closed; its return value is not inspected.
            new BCCommonDataArea().CorrectEDocCompanyChainIds_Internal();

            // ここまで処理できた（成功したことがほぼ確実に）ので、AutoClose=Offを指示する
            methodContext.DisableAutoClose();

            // Fills the @AppName placeholder of the OperationLogEntry template on this method, so
            // the logged text names the application that was initialized.
            bpContext.SetOpLogSummary("@AppName", beSystemInit.SystemInfo.AppName);
            return result;
        }

        /// <summary>アドイン情報を追加登録します。</summary>
        /// <param name="beSystemInit">システム領域情報を初期化する際のパラメータ</param>
        /// <returns>実行結果</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "プログラム情報の追加登録", ErrCode = "BCSYS335900")]
        public BusinessResult AddinAppPrograms(BECommonSystemInit beSystemInit)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // 実行の条件を取る
            methodContext.InitInfo = beSystemInit;

            methodContext.MethodCode = MethodCode_AddinAppPrograms;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new SystemExceptionConstraintConfiguration());
            // The initialization-argument constraint is built with true here, unlike
            // InitializeAppSystem, which uses the parameterless form for the same argument type.
            methodContext.Constraints.Add(new SystemExceptionConstraintInitArgs(true));
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // セッションのキーとなるCallerIDを設定する
            if (!string.IsNullOrEmpty(beSystemInit.CallerId))
            {
                bpContext.Session.CallerId = beSystemInit.CallerId;
            }
            // As in InitializeAppSystem, CallerId is applied before a new transactional session is
            // opened.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // プログラム制御情報を作成する
            if (!methodContext.CreateProgramLockConfig(true))
            {
                // A false return from the program-lock step stops before the permission step. The
                // permission step's own return value is not inspected, so its errors reach the
                // caller only through result.
                return result;
            }

            // レポート保存先情報を作成する
            methodContext.CreateProgramPermConfig(true);

            return result;
        }

        /// <summary>システムユーザーが存在するかを判定します。</summary>
        /// <param name="appCert">認証方式</param>
        /// <param name="userId">TORMETO ID</param>
        /// <param name="password">パスワード</param>
        /// <returns>システムユーザーが存在するかどうかの取得結果</returns>
        /// <exception cref="TormetoBCException">システムユーザーが存在するかを判定できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Find, Subject = "システムユーザー", ErrCode = "BCSYS340900")]
        public BISystemUserExistResult ExistSystemUser(ApplicationCertifyType appCert, string userId, string password)
        {
            // The password path of the shared core: passwordless is false, and the challenge and
            // signature are null.
            return ExistSystemUserCore(appCert, userId, password, false, null, null, MethodCode_ExistSystemUser);
        }

        /// <summary>システムユーザーが存在するかを判定します。</summary>
        /// <param name="appCert">認証方式</param>
        /// <param name="userId">TORMETO ID</param>
        /// <param name="challangeCode">チャレンジコード</param>
        /// <param name="signatureCode">署名コード</param>
        /// <returns>システムユーザーが存在するかどうかの取得結果</returns>
        /// <exception cref="TormetoBCException">システムユーザーが存在するかを判定できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Find, Subject = "システムユーザー", ErrCode = "BCSYS341900")]
        public BISystemUserExistResult ExistSystemUserPasswordless(ApplicationCertifyType appCert, string userId, string challangeCode, string signatureCode)
        {
            // The passwordless path of the shared core: no password is passed, and the challenge
            // and signature are handed on for verification.
            return ExistSystemUserCore(appCert, userId, null, true, challangeCode, signatureCode, MethodCode_ExistSystemUserPasswordless);
        }

        /// <summary>システムユーザーが存在するかを判定します。</summary>
        /// <param name="appCert">認証方式</param>
        /// <param name="userId">TORMETO ID</param>
        /// <param name="password">パスワード</param>
        /// <param name="passwordless">パスワードレス認証判定フラグ</param>
        /// <param name="challangeCode">チャレンジコード</param>
        /// <param name="signatureCode">署名コード</param>
        /// <param name="methodCode">メソッドコード</param>
        /// <returns>システムユーザーの認証結果</returns>
        /// <exception cref="TormetoBCException">システムユーザーが存在するかを判定できない場合</exception>
        private BISystemUserExistResult ExistSystemUserCore(ApplicationCertifyType appCert, string userId, string password, bool passwordless, string challangeCode, string signatureCode, string methodCode)
        {
            // 戻り値となるbusiness contextを作る
            BISystemUserExistResult result = new BISystemUserExistResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // Opens a system session only if one is not already open. This method can therefore
            // run inside a caller's session or on its own before logon.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // MethodCode comes from the public wrapper, so an error is reported under the password
            // or the passwordless method code.
            methodContext.MethodCode = methodCode;

            // 制約をチェックする
            methodContext.Constraints.Add(new SystemExceptionConstraintSystemUserExistArgs(appCert, userId, password, passwordless, challangeCode, signatureCode));
            // The public-key constraint only acts for passwordless requests with a non-WindowsNT
            // certification and a non-empty userId. It records error 302 when no key is registered
            // or the key is marked excluded.
            methodContext.Constraints.Add(new SystemConstraintSystemUserPublicKey(appCert, userId, passwordless));
            // A constraint error returns a result in which SystemUserExist is still false.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // TORMETO IDでユーザー情報を検索して、利用者の認証を行う
            BECommonSystemUser systemUser = methodContext.GetSystemUserById(appCert, userId);
            // A missing user leaves every flag false. A found user always sets SystemUserExist,
            // UserId, AppUserLevel and AccountUse, even when the credential check below fails.
            if (systemUser is object)
            {
                result.SystemUserExist = true;
                result.UserId = systemUser.UserId;
                result.AppUserLevel = systemUser.AppUserLevel;
                result.AccountUse = systemUser.AccountUse;

                // In passwordless mode the password is never compared, and ValidPassword stays
                // false. Success is shown only by PasswordlessAuthenticated.
                if (passwordless)
                {
                    // パスワードレス認証可否を取得する
                    if (!methodContext.RetrieveSystemInfo() || methodContext.SystemInfo.PasswordlessAuthEnabled == PasswordlessAuthEnabled.Unavailable)
                    {
                        // Stops with PasswordlessAuthenticated false when system info can't be
                        // retrieved or passwordless authentication is Unavailable system-wide,
                        // although the user was found.
                        return result;
                    }

                    // ユーザー単位の制限に引っ掛からないかを判定する
                    if (systemUser.PasswordlessUse == PasswordlessUse.Disabled)
                    {
                        // A user whose own PasswordlessUse is Disabled is refused even when the
                        // system-wide setting allows passwordless authentication.
                        return result;
                    }

                    // 公開鍵情報を取得して認証を行う
                    if (methodContext.RetrieveSystemUserPublicKey(userId))
                    {
                        string publicKey = methodContext.SystemUserPublicKey.PublicKey;
                        // Authenticated only when the stored key is not excluded and verifying the
                        // signature against the challenge with that public key gives Ok. Name and
                        // ShortName are filled only on this success.
                        if (!methodContext.SystemUserPublicKey.Excluded && TormetoKeyCredentialManager.Verify(challangeCode, signatureCode, publicKey).Status == BusinessStatus.Ok)
                        {
                            result.PasswordlessAuthenticated = true;
                            result.Name = systemUser.Name;
                            result.ShortName = systemUser.ShortName;
                        }
                    }
                }
                else if (systemUser.Password == password || appCert == ApplicationCertifyType.OS)
                {
                    // Reached when passwordless is false. The password is accepted when it equals
                    // the stored Password exactly. OS certification skips the comparison, so an
                    // existing OS user always gets ValidPassword together with Name and ShortName.
                    result.ValidPassword = true;
                    result.Name = systemUser.Name;
                    result.ShortName = systemUser.ShortName;
                }
            }

            return result;
        }

        /// <summary>アプリケーションの有効化を行います。</summary>
        /// <param name="beAppActivation">アプリケーション有効化情報</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}[@AppName]を有効化
        [OperationLogEntry(OperationLogType.Install, "[@AppName]を有効化", SystemArea = true)]
        [MethodException(ExceptionVerbType.Execute, Subject = "アプリケーションの有効化", ErrCode = "BCSYS350900")]
        public BusinessResult ActivateApplication(BECommonAppActivation beAppActivation)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // The transactional session is opened before the constraints, because the logon,
            // system-info, edition, activation and admin-authority checks below read from the
            // database.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // 実行の条件を取る
            methodContext.ActivationInfo = beAppActivation;

            methodContext.MethodCode = MethodCode_ActivateApplication;

            // 制約をチェックする
            methodContext.Constraints.Add(new SystemExceptionConstraintActivationArgs());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistEditions());
            methodContext.Constraints.Add(new SystemExceptionConstraintActivation());
            // ConstraintSystemAdminAuthority comes last in the queue, after the argument, logon,
            // system-info, edition and activation constraints.
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Runs only when all six constraints pass; its own errors are reported through result.
            methodContext.ActivateApplication();

            // Fills @AppName in the operation log template with the application name held in
            // methodContext.SystemInfo.
            bpContext.SetOpLogSummary("@AppName", methodContext.SystemInfo.AppName);
            return result;
        }

        /// <summary>システムのバージョンを更新します。</summary>
        /// <param name="beVersion">更新対象の構造体</param>
        /// <returns>システムのバージョン情報と更新に失敗したときのエラー情報</returns>
        /// <exception cref="TormetoBCException">システム領域のバージョンが更新できなかった場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "システム領域の更新", ErrCode = "BCSYS360900")]
        public BISystemVersionResult UpdateSystemVersion(BECommonSystemVersion beVersion)
        {
            // 戻り値となるbusiness contextを作る
            BISystemVersionResult result = new BISystemVersionResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // A new transactional session covers all three version upgrades below.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // CompatibleMode is enabled before the version constraints run, as in
            // CheckSystemInitialStatus.
            methodContext.CompatibleMode = true;

            // 更新対象のバージョン情報を取得する
            methodContext.VersionInfo = beVersion;

            methodContext.MethodCode = MethodCode_UpdateSystemVersion;

            // 制約をチェックする
            methodContext.Constraints.Add(new SystemExceptionConstraintVersionArgs());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistPublicSystemInfo());
            // The public system info must exist. Without it there are no current versions to
            // return or upgrade.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // 引数に従って、共通・アプリ側を切り替えて更新する
            if (methodContext.ReadVersionSettings())
            {
                // 現状の値をエラー時にも返す必要があるので、最低でもここで取得する
                result.CommonDataVersion = methodContext.PublicSystemInfo.CommonDataVersion;
                // Current versions are copied before any upgrade. If an upgrade fails, the caller
                // still gets the version that remains in effect.
                result.ProgramVersion = methodContext.PublicSystemInfo.AppProgramVersion;
                result.SystemDataVersion = methodContext.PublicSystemInfo.AppDataVersion;

                // 共通データのバージョンアップを行う
                if (methodContext.UpdateCommonDataVersion())
                {
                    // The three upgrades are independent. For example, if the common upgrade fails
                    // but the program upgrade succeeds, result shows the old CommonDataVersion and
                    // the new ProgramVersion.
                    result.CommonDataVersion = methodContext.PublicSystemInfo.CommonDataVersion;
                }

                // アプリケーションのプログラムバージョンのバージョンアップを行う
                if (methodContext.UpdateAppProgramVersion())
                {
                    // The program version is refreshed from PublicSystemInfo only when its upgrade
                    // reported success.
                    result.ProgramVersion = methodContext.PublicSystemInfo.AppProgramVersion;
                }

                // アプリケーションのユーザーデータバージョンのバージョンアップを行う
                if (methodContext.UpdateAppDataVersion())
                {
                    // The data version is refreshed the same way. When ReadVersionSettings fails,
                    // none of the three version fields are filled at all.
                    result.SystemDataVersion = methodContext.PublicSystemInfo.AppDataVersion;
                }
            }

            return result;
        }

        /// <summary>システム領域をコンバートします。</summary>
        /// <returns>実行結果</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        /// <remarks>
        /// <para>本メソッドはバージョンアップ処理(EzUpdate)を起動するためのものであり、アプリケーションから呼び出さないでください。</para>
        /// </remarks>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "システム領域のコンバート", ErrCode = "BCSYS370900")]
        public BusinessResult ConvertSystem()
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);
            // Compatible mode is turned on before the version-settings and configuration
            // constraints are checked.
            methodContext.CompatibleMode = true;

            // ひとまずダミーの値を入れておきますが、本メソッドでは参照しません。
            methodContext.SetupInfo = new BECommonSystemSetup();

            // MethodCode is set before the two constraints run, so their errors carry the
            // conversion method's code.
            methodContext.MethodCode = MethodCode_ConvertSystem;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new SystemExceptionConstraintConfiguration());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Short-circuit order matters: the area is probed only after the settings file was
            // read, and global info only after the area was found. If any step fails the method
            // returns without converting.
            if (methodContext.ReadVersionSettings() && methodContext.ExistSystemArea() && methodContext.ExistGlobalSystemInfo())
            {
                string settingsCommonDataVersion = methodContext.VersionSettings.CommonDataVersion;
                string currentCommonDataVersion = methodContext.GetCommonDataVersion();
                // Conversion runs only when the stored common version is non-empty and
                // VersionSettings.Compare(settings, current) is positive. An empty stored version
                // or a non-positive comparison leaves the area as it is.
                if (!string.IsNullOrEmpty(currentCommonDataVersion) && 0 < VersionSettings.Compare(settingsCommonDataVersion, currentCommonDataVersion))
                {
                    // The boolean from the table step is not inspected; any error it records is
                    // carried back in result.
                    methodContext.CreateTablesWithInitialData(true);
                    return result;
                }
            }

            // Also reached when the area, global info or version file is missing, or when no
            // conversion is needed, and then result holds no error from this method.
            return result;
        }

        /// <summary>システムユーザーの管理設定を更新します。</summary>
        /// <param name="beSystemUserPolicy">システムユーザーの管理設定情報</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}管理設定を変更
        [OperationLogEntry(OperationLogType.Configure, "管理設定を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "システムユーザーの管理設定", ErrCode = "BCSYS400900")]
        public BusinessResult ModifySystemUserPolicy(BECommonSystemUserPolicy beSystemUserPolicy)
        {
            // Every Modify* method delegates to ModifySystemInfoHelper. The lambda captures the
            // arguments and runs only after the logon, system-info and admin-authority constraints
            // have all passed.
            return ModifySystemInfoHelper(
                MethodCode_ModifySystemUserPolicy,
                methodContext => methodContext.ModifySystemUserPolicy(beSystemUserPolicy));
        }

        /// <summary>ログオン形式を更新します。</summary>
        /// <param name="logOnStyle">ログオン形式情報</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}ログオン形式を変更
        [OperationLogEntry(OperationLogType.Install, "ログオン形式を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "ログオン形式", ErrCode = "BCSYS410900")]
        public BusinessResult ModifyLogOnUserInputType(LogOnUserInputType logOnStyle)
        {
            // The captured logOnStyle is passed to the context only after the shared constraints
            // pass.
            return ModifySystemInfoHelper(
                MethodCode_ModifyLogOnUserInputType,
                methodContext => methodContext.ModifyLogOnUserInputType(logOnStyle));
        }

        /// <summary>プログラムバージョンの更新方法を更新します。</summary>
        /// <param name="versionUpAuthority">プログラムバージョンの更新方法を引数として受け取ります。</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}プログラムバージョンの管理方法を変更
        [OperationLogEntry(OperationLogType.Install, "プログラムバージョンの管理方法を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "プログラムバージョンの管理方法", ErrCode = "BCSYS415900")]
        public BusinessResult ModifyProgramVersionUpdateAuthority(ProgramVersionUpdateAuthority versionUpAuthority)
        {
            // The new update authority is applied through the shared helper after the same three
            // checks.
            return ModifySystemInfoHelper(
                MethodCode_ModifyProgramVersionUpdateAuthority,
                methodContext => methodContext.ModifyProgramVersionUpdateAuthority(versionUpAuthority));
        }

        /// <summary>操作履歴の上限値を更新します。</summary>
        /// <param name="systemLimit">システム領域の操作履歴上限値</param>
        /// <param name="areaLimit">アプリケーション領域の操作履歴上限値</param>
        /// <param name="noticeTarget">リマインダー対象</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}操作履歴の上限値を設定
        [OperationLogEntry(OperationLogType.Install, "操作履歴の上限値を設定", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "操作履歴のしきい値", ErrCode = "BCSYS420900")]
        public BusinessResult ModifyOperationLogLimit(int systemLimit, int areaLimit, OperationLogNoticeTarget noticeTarget)
        {
            // Both limits and the notice target are captured and applied together in one context
            // call.
            return ModifySystemInfoHelper(
                MethodCode_ModifyOperationLogLimit,
                methodContext => methodContext.ModifyOperationLogLimit(systemLimit, areaLimit, noticeTarget));
        }

        /// <summary>システム管理者に与えられる権限を更新します。</summary>
        /// <param name="sysAdminAuth">システム管理者の権限</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}システム管理者の権限を変更
        [OperationLogEntry(OperationLogType.Install, "システム管理者の権限を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "システム管理者の権限", ErrCode = "BCSYS425900")]
        public BusinessResult ModifySystemAdminAuthority(SystemAdminAuthority sysAdminAuth)
        {
            // Changing the administrator's authority itself requires
            // ConstraintSystemAdminAuthority to pass in the shared helper first.
            return ModifySystemInfoHelper(
                MethodCode_ModifySystemAdminAuthority,
                methodContext => methodContext.ModifySystemAdminAuthority(sysAdminAuth));
        }

        /// <summary>領域ユーザーの作成制限を更新します。</summary>
        /// <param name="areaUserCreateLimit">領域ユーザーの作成制限</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}領域ユーザーの作成制限を変更
        [OperationLogEntry(OperationLogType.Install, "領域ユーザーの作成制限を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "領域ユーザーの作成制限", ErrCode = "BCSYS426900")]
        public BusinessResult ModifyAreaUserCreateLimit(AreaUserCreateLimit areaUserCreateLimit)
        {
            // Same helper flow; the context call runs only after the three shared checks succeed.
            return ModifySystemInfoHelper(
                MethodCode_ModifyAreaUserCreateLimit,
                methodContext => methodContext.ModifyAreaUserCreateLimit(areaUserCreateLimit));
        }

        /// <summary>クライアントアップデートの管理を更新します。</summary>
        /// <param name="clientUpdateManageStatus">クライアントアップデートの管理</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}クライアントアップデートの管理を変更
        [OperationLogEntry(OperationLogType.Install, "クライアントアップデートの管理を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "クライアントアップデートの管理", ErrCode = "BCSYS427900")]
        public BusinessResult ModifyClientUpdateManageStatus(ClientUpdateManageStatus clientUpdateManageStatus)
        {
            // The client update management status goes through the same logon, system-info and
            // authority checks.
            return ModifySystemInfoHelper(
                MethodCode_ModifyClientUpdateManageStatus,
                methodContext => methodContext.ModifyClientUpdateManageStatus(clientUpdateManageStatus));
        }

        /// <summary>パスワードレス認証を更新します。</summary>
        /// <param name="passwordlessAuthEnabled">パスワードレス認証を利用できるようにするか</param>
        /// <param name="passwordlessAuthRequired">常時パスワードレス認証を使用する</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}パスワードレス認証を変更
        [OperationLogEntry(OperationLogType.Install, "パスワードレス認証を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "パスワードレス認証", ErrCode = "BCSYS436900")]
        public BusinessResult ModifyPasswordlessAuthentication(PasswordlessAuthEnabled passwordlessAuthEnabled, PasswordlessAuthRequired passwordlessAuthRequired)
        {
            // The enable and required settings are applied in a single call once the shared checks
            // pass.
            return ModifySystemInfoHelper(
                MethodCode_ModifyPasswordlessAuthentication,
                methodContext => methodContext.ModifyPasswordlessAuthentication(passwordlessAuthEnabled, passwordlessAuthRequired));
        }

        /// <summary>物理データパスを更新します。</summary>
        /// <param name="dataFolderPath">物理データパス</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}物理データパスを変更
        [OperationLogEntry(OperationLogType.Install, "物理データパスを変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "物理データパス", ErrCode = "BCSYS430900")]
        public BusinessResult ModifyDataFolderPath(string dataFolderPath)
        {
            // The data folder path is passed as given; any validation belongs to the context
            // method.
            return ModifySystemInfoHelper(
                MethodCode_ModifyDataFolderPath,
                methodContext => methodContext.ModifyDataFolderPath(dataFolderPath));
        }

        /// <summary>ワンタイムパスワード設定を更新します。</summary>
        /// <param name="multiFactorAuth">多要素認証サービスの利用設定</param>
        /// <param name="oneTimePasswordRequired">ワンタイムパスワード認証の常時有効化設定</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}ワンタイムパスワード認証を変更
        [OperationLogEntry(OperationLogType.Install, "ワンタイムパスワード認証を変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "ワンタイムパスワード認証", ErrCode = "BCSYS435900")]
        public BusinessResult ModifyMultiFactorAuthService(MultiFactorAuthService multiFactorAuth, OneTimePasswordRequired oneTimePasswordRequired)
        {
            // The service choice and the always-on OTP setting are applied in one context call
            // after the shared checks.
            return ModifySystemInfoHelper(
                MethodCode_ModifyMultiFactorAuthService,
                methodContext => methodContext.ModifyMultiFactorAuthService(multiFactorAuth, oneTimePasswordRequired));
        }

        /// <summary>ライセンスキーを更新します。</summary>
        /// <param name="module">Webマネージャでのモジュール名</param>
        /// <param name="licenseKey">設定するライセンスキー</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}ライセンスキーを変更
        [OperationLogEntry(OperationLogType.Install, "ライセンスキーを変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "ライセンスキー", ErrCode = "BCSYS440900")]
        public BusinessResult ModifyLicenseKey(string module, string licenseKey)
        {
            // Passes null for the option licenses. ModifyLicenseKeyset reaches the same context
            // method with a list, so this variant only changes the key.
            return ModifySystemInfoHelper(
                MethodCode_ModifyLicenseKey,
                methodContext => methodContext.ModifyLicenseKey(module, licenseKey, null));
        }

        /// <summary>ライセンスキーを更新します。</summary>
        /// <param name="module">Webマネージャでのモジュール名</param>
        /// <param name="licenseKey">設定するライセンスキー</param>
        /// <param name="beOptionLicenses">設定する追加ライセンスの画面番号が設定された追加ライセンスの画面番号情報が格納されたコレクション</param>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}ライセンスキーを変更
        [OperationLogEntry(OperationLogType.Install, "ライセンスキーを変更", SystemArea = true)]
        [MethodException(ExceptionVerbType.Modify, Subject = "ライセンスキー", ErrCode = "BCSYS441900")]
        public BusinessResult ModifyLicenseKeyset(string module, string licenseKey, List<BECommonOptionLicense> beOptionLicenses)
        {
            // Unlike ModifyLicenseKey, this passes the caller's option-license list, and both
            // reach methodContext.ModifyLicenseKey.
            return ModifySystemInfoHelper(
                MethodCode_ModifyLicenseKeyset,
                methodContext => methodContext.ModifyLicenseKey(module, licenseKey, beOptionLicenses));
        }

        /// <summary>
        /// システム情報の更新処理を行うメソッドの共通の実装です。
        /// </summary>
        /// <param name="methodCode">メソッドのメソッドコードです。</param>
        /// <param name="modifyAction">システム情報に必要な値を設定するためのアクションです。</param>
        /// <returns>更新処理の実行結果です。</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        private BusinessResult ModifySystemInfoHelper(string methodCode, Action<BCCommonSystemMethodContext> modifyAction)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // Opens a session with a transaction only if none is open, so a Modify* call can join
            // an enclosing session.
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            methodContext.MethodCode = methodCode;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            // The three constraints are checked together: a logged-on user, existing system info,
            // and system administrator authority.
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Action has no return value, so the helper always returns the same result object. Any
            // failure of the modification appears only through what the context records in result.
            modifyAction.Invoke(methodContext);

            return result;
        }

        /// <summary>アプリケーションのパターン設定をコピーします。</summary>
        /// <param name="beCondition">アプリケーションのパターン設定コピー情報</param>
        /// <returns>業務処理の結果（作成、更新、削除された処理履歴内容をビジネス値に持ちます）</returns>
        /// <exception cref="TormetoBCException">エラーが発生した場合</exception>
        // {./INSTANCE}[@SourceDataArea]からパターン設定をコピー
        [OperationLogEntry(OperationLogType.Install, "[@SourceDataArea]からパターン設定をコピー", SystemArea = true)]
        [MethodException(ExceptionVerbType.Execute, Subject = "パターン設定のコピー", ErrCode = "BCSYS445900")]
        public BusinessStringResult CopyAppPatternSettings(BEAppPatternSettingsCopyCondition beCondition)
        {
            // 戻り値となるbusiness contextを作る
            BusinessStringResult result = new BusinessStringResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // Opens a new session without starting a transaction.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen);

            // 実行の条件を取る
            methodContext.CopyCondition = beCondition;

            methodContext.MethodCode = MethodCode_CopyAppPatternSettings;

            // 制約をチェックする
            methodContext.Constraints.Add(new SystemExceptionConstraintCopyConditionNotNull());
            // The null check runs by itself first, because the next batch dereferences
            // beCondition.SourceDataArea and TargetDataArea when building the version constraints.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // The second batch covers the condition's content, logon, admin authority and the data
            // version of both the source and the target area.
            methodContext.Constraints.Add(new SystemExceptionConstraintCopyConditionSpec());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            methodContext.Constraints.Add(new ConstraintDataAreaVersion(beCondition.SourceDataArea));
            methodContext.Constraints.Add(new ConstraintDataAreaVersion(beCondition.TargetDataArea));
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // コピー結果のメッセージと操作履歴の明細を受け取る
            StringBuilder copyResultMessage = new StringBuilder();
            // The copy fills these two collectors. They are used only when CopyAppPatternSettings
            // returns true.
            List<BECommonCopyOpLogDetail> details = new List<BECommonCopyOpLogDetail>();

            if (methodContext.CopyAppPatternSettings(copyResultMessage, details))
            {
                // 戻り値へ貼り付けた明細行メッセージのうち、末尾の改行を取り除いた文字列をビジネス値とする
                result.BusinessValue = copyResultMessage.ToString().TrimEnd('\r', '\n');

                // 操作履歴の利用領域はコピー先で固定
                // (ここで指定している利用領域のコードは参照時のフィルタリングに使用されるため)
                bpContext.SystemOpLogDataArea = beCondition.TargetDataArea;
                // The operation log is filed under the target area, and the source area name fills
                // the @SourceDataArea placeholder of the log template.
                bpContext.SetOpLogSummary("@SourceDataArea", beCondition.SourceDataArea);

                // 明細を処理履歴に詰める
                foreach (BECommonCopyOpLogDetail detail in details)
                {
                    // Each copied item becomes one detail row of the current operation log,
                    // holding the item name with its source and target values.
                    bpContext.CurrentOpLog.AddDetailValue(detail.ItemName, (object)detail.SourceValue, detail.TargetValue, true);
                }
            }

            return result;
        }

        /// <summary>パターン設定の種類一覧を取得します。</summary>
        /// <returns>パターン設定の種類一覧を取得の実行結果</returns>
        /// <exception cref="TormetoBCException">処理中にエラーが発生した場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "パターン設定の種類一覧", ErrCode = "BCSYS446900")]
        public BusinessEntityResult<List<BEAppPatternSettingsCopy>> GetAppPatternSettingsCopyTypes()
        {
            // No session is opened and no constraints are checked; the list comes straight from
            // the context with a null argument.
            BusinessEntityResult<List<BEAppPatternSettingsCopy>> result = new BusinessEntityResult<List<BEAppPatternSettingsCopy>>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            methodContext.MethodCode = MethodCode_GetAppPatternSettingsCopyTypes;

            result.Target = methodContext.GetAppPatternSettingsCopyTypes(null);

            return result;
        }

        /// <summary>
        /// 公開システム情報を取得します。
        /// </summary>
        /// <param name="appAlias">アプリケーションエイリアス</param>
        /// <returns>公開システム情報</returns>
        /// <exception cref="TormetoBCException">公開システム情報を取得できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Get, Subject = "公開システム情報", ErrCode = "BCSYS450900")]
        public BusinessEntityResult<BECommonPublicSystemInfo> GetPublicSystemInfo(string appAlias)
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<BECommonPublicSystemInfo> result = new BusinessEntityResult<BECommonPublicSystemInfo>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // Opens a session only if needed, so this can be called before logon or inside other
            // components, as BCCommonSystemUserMethodContext does.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // The alias is placed on the context before the constraints run. A null alias, as
            // passed from BCCommonSystemUserMethodContext, is accepted here.
            methodContext.AppAlias = appAlias;

            methodContext.MethodCode = MethodCode_GetPublicSystemInfo;

            // 制約をチェックする
            methodContext.CheckConstraint(new SystemExceptionConstraintConfiguration());
            // The AppId and public-info constraints run after the configuration constraint has
            // been checked on its own.
            methodContext.Constraints.Add(new SystemExceptionConstraintAppId());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistPublicSystemInfo());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // PublicSystemInfo is read only after SystemExceptionConstraintExistPublicSystemInfo
            // has passed.
            result.Target = methodContext.PublicSystemInfo;

            return result;
        }

        /// <summary>システム情報を取得します。</summary>
        /// <returns>システム情報</returns>
        /// <exception cref="TormetoBCException">システム情報を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "システム情報", ErrCode = "BCSYS451900")]
        public BusinessEntityResult<BECommonSystemInfo> GetSystemInfo()
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<BECommonSystemInfo> result = new BusinessEntityResult<BECommonSystemInfo>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetSystemInfo;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Runs before SystemInfo is handed out, so a caller without administrator rights does
            // not receive license data in Target.
            methodContext.ClearLicensesIfNotAdmin();

            result.Target = methodContext.SystemInfo;

            return result;
        }

        /// <summary>システムユーザー設定を取得します。</summary>
        /// <returns>システムユーザー設定</returns>
        /// <exception cref="TormetoBCException">システムユーザー設定を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "システムユーザー設定", ErrCode = "BCSYS452900")]
        public BusinessEntityResult<BECommonSystemUserPolicy> GetSystemUserPolicy()
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<BECommonSystemUserPolicy> result = new BusinessEntityResult<BECommonSystemUserPolicy>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetSystemUserPolicy;

            // 制約をチェックする
            BCCommonSystemMethodContext.SetSystemInfoCacheDirty(true);
            // The static SetSystemInfoCacheDirty(true) call just above runs before the system-info
            // constraint is evaluated.
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The policy is copied out of SystemInfo with
            // BECommonSystemUserPolicy.CreateFromSystemInfo instead of returning SystemInfo
            // itself.
            result.Target = BECommonSystemUserPolicy.CreateFromSystemInfo(methodContext.SystemInfo);

            return result;
        }

        /// <summary>アプリケーションの提供形式情報を取得します。</summary>
        /// <param name="appAlias">アプリケーションのエイリアスです。</param>
        /// <param name="byCache">キャッシュの有無で取得処理を行うかどうかのフラグです。</param>
        /// <returns>アプリケーション提供形式情報です。</returns>
        /// <exception cref="TormetoBCException">アプリケーションの提供形式情報を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "エディション情報", ErrCode = "BCSYS453900")]
        internal BECommonEditionInfo GetEditionInfo_Internal(string appAlias, bool byCache)
        {
            // No result object is passed in, and no constraints are checked before the edition
            // lookup.
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext();

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.AppAlias = appAlias;

            methodContext.MethodCode = MethodCode_GetEditionInfo_Internal;

            // byCache is passed straight to the context, which decides whether a cached edition
            // can be used.
            return methodContext.GetEditionInfo(byCache);
        }

        /// <summary>システム管理者に与えられる権限を取得します。</summary>
        /// <returns>システム管理者に与えられる権限</returns>
        /// <exception cref="TormetoBCException">システム管理者に与えられる権限を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "システム管理者に与えられる権限", ErrCode = "BCSYS454900")]
        SystemAdminAuthority IBCCommonSystemInternal.GetSystemAdminAuthority_Internal()
        {
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext();

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetSystemAdminAuthority_Internal;

            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                // Without a result object the constraint error can't be returned. The caller gets
                // the enum's zero value instead.
                return default(SystemAdminAuthority);
            }

            return methodContext.SystemInfo.SystemAdminAuthority;
        }

        /// <summary>
        /// 追加ライセンスのライセンス状態を取得します。
        /// </summary>
        /// <param name="moduleName">モジュール名</param>
        /// <param name="index">追加ライセンスの画面番号</param>
        /// <returns>該当するライセンスがあるかどうかの取得結果</returns>
        /// <exception cref="TormetoBCException">追加ライセンスのライセンス状態を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "追加ライセンス状態", ErrCode = "BCSYS460900")]
        public BusinessBoolResult GetOptionLicenseStatus(string moduleName, int index)
        {
            // 戻り値となるbusiness contextを作る
            BusinessBoolResult result = new BusinessBoolResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetOptionLicenseStatus;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The value for moduleName and index comes only after logon and system info are
            // confirmed.
            result.BusinessValue = methodContext.GetOptionLicenseStatus(moduleName, index);

            return result;
        }

        /// <summary>
        /// 追加ライセンスのCAL数を取得します。
        /// </summary>
        /// <param name="moduleName">モジュール名</param>
        /// <param name="index">追加ライセンスの画面番号</param>
        /// <returns>該当する追加ライセンスが設定されているかどうかの取得結果</returns>
        /// <exception cref="TormetoBCException">追加ライセンスをCAL数を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "追加ライセンスCAL数", ErrCode = "BCSYS461900")]
        public BusinessIntResult GetOptionCalCount(string moduleName, int index)
        {
            // 戻り値となるbusiness contextを作る
            BusinessIntResult result = new BusinessIntResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetOptionCalCount;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Same checks as GetOptionLicenseStatus; the CAL count is returned as BusinessValue.
            result.BusinessValue = methodContext.GetOptionCalCount(moduleName, index);

            return result;
        }

        /// <summary>メニュー構成情報を取得します。</summary>
        /// <returns>メニュー構成情報</returns>
        /// <exception cref="TormetoBCException">メニュー構成情報を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "メニュー構成情報", ErrCode = "BCSYS500900")]
        public BusinessStringResult GetMenuConfiguration()
        {
            // 戻り値となるbusiness contextを作る
            BusinessStringResult result = new BusinessStringResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetMenuConfiguration;

            // 制約をチェックする
            methodContext.CheckConstraint(new SystemExceptionConstraintConfiguration());
            methodContext.Constraints.Add(new SystemExceptionConstraintAppId());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The menu configuration string is read once the configuration and AppId constraints
            // pass.
            result.BusinessValue = methodContext.GetMenuConfiguration();

            return result;
        }

        /// <summary>アプリケーション構成情報を取得します。</summary>
        /// <param name="moduleName">設備名</param>
        /// <param name="configName">構成情報名</param>
        /// <returns>アプリケーション構成情報</returns>
        /// <exception cref="TormetoBCException">アプリケーション構成情報を取得できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Get, Subject = "アプリケーション構成情報", ErrCode = "BCSYS501900")]
        public BusinessEntityResult<List<BECommonConfiguration>> GetAppConfigurationSettings(string moduleName, string configName)
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<List<BECommonConfiguration>> result = new BusinessEntityResult<List<BECommonConfiguration>>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetAppConfigurationSettings;

            // 制約をチェックする
            methodContext.CheckConstraint(new SystemExceptionConstraintConfiguration());
            methodContext.Constraints.Add(new SystemExceptionConstraintAppId());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // moduleName and configName are passed to the context as given.
            result.Target = methodContext.GetAppConfigurations(moduleName, configName);

            return result;
        }

        /// <summary>アプリケーション構成情報を更新します。</summary>
        /// <param name="beConfiguration">アプリケーション構成情報</param>
        /// <exception cref="TormetoBCException">アプリケーション構成情報を更新できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Modify, Subject = "アプリケーション構成情報", ErrCode = "BCSYS502900")]
        public BusinessResult SetAppConfigurationSetting(BECommonConfiguration beConfiguration)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // Writes need a transaction, so one is begun here, unlike the matching read method.
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            methodContext.MethodCode = MethodCode_SetAppConfigurationSetting;

            // 制約をチェックする
            methodContext.CheckConstraint(new SystemExceptionConstraintConfiguration());
            methodContext.Constraints.Add(new SystemExceptionConstraintAppId());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The entity is handed over as given, after the configuration and AppId checks.
            methodContext.SetAppConfiguration(beConfiguration);

            return result;
        }

        /// <summary>カスタマイズ用アドイン情報を取得します。</summary>
        /// <returns>カスタマイズ用アドイン情報のリスト</returns>
        /// <exception cref="TormetoBCException">カスタマイズ用アドイン情報を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "カスタマイズ用アドイン情報", ErrCode = "BCSYS503900")]
        public BusinessEntityResult<List<BECommonAddinInfo>> GetAddinInfos()
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<List<BECommonAddinInfo>> result = new BusinessEntityResult<List<BECommonAddinInfo>>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetAddinInfos;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Called with null and true, whereas the internal variant passes an explicit appId and
            // false.
            result.Target = methodContext.GetAddinInfos(null, true);

            return result;
        }

        /// <summary>
        /// カスタマイズ用アドイン情報を削除します。
        /// </summary>
        /// <param name="addinId">アドインID</param>
        /// <returns>削除の実行結果</returns>
        /// <exception cref="TormetoBCException">カスタマイズ用アドイン情報を削除できない場合</exception>
        [MethodException(ExceptionVerbType.Erase, Subject = "カスタマイズ用アドイン情報", ErrCode = "BCSYS504900")]
        public BusinessResult CleanupAddinInfo(string addinId)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // The add-in cleanup runs in a new transactional session.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.MethodCode = MethodCode_CleanupAddinInfo;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Runs only for a logged-on user with system administrator authority.
            methodContext.ClearAddinInfo(addinId);

            return result;
        }

        /// <summary>
        /// カスタマイズ用アドインのテーブル定義パッケージを展開します。
        /// </summary>
        /// <returns>展開の実行結果</returns>
        /// <exception cref="TormetoBCException">カスタマイズ用アドインのテーブル定義パッケージを展開できない場合</exception>
        [MethodException(ExceptionVerbType.Execute, Subject = "カスタマイズ用アドインのテーブル定義パッケージ展開", ErrCode = "BCSYS505900")]
        public BusinessResult DeployAddinScripts()
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_DeployAddinScripts;

            // No constraints are queued before this check. It still decides whether the deployment
            // below runs.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            methodContext.DeployAddinScripts();

            return result;
        }
        
        /// <summary>
        /// カスタマイズ用アドイン情報を取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>カスタマイズ用アドイン情報のリスト</returns>
        /// <exception cref="TormetoBCException">カスタマイズ用アドイン情報を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "カスタマイズ用アドイン情報", ErrCode = "BCSYS506900")]
        BusinessEntityResult<List<BECommonAddinInfo>> IBCCommonSystemInternal.GetAddinInfos_Internal(string appId)
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<List<BECommonAddinInfo>> result = new BusinessEntityResult<List<BECommonAddinInfo>>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetAddinInfos_Internal;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintRequiredArgument<string>(appId));

            // The required-argument constraint for appId is checked in the same batch as the logon
            // constraint.
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Called with the given appId and false, whereas the public GetAddinInfos passes null
            // and true.
            result.Target = methodContext.GetAddinInfos(appId, false);

            return result;
        }

        /// <summary>
        /// Client-APIのアクティベーション情報を登録します。
        /// </summary>
        /// <param name="beApiActivation">Client-APIのアクティベーション情報</param>
        /// <returns>登録の実行結果</returns>
        /// <exception cref="TormetoBCException">Client-APIのアクティベーション情報を登録できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "Client-APIの有効化", ErrCode = "BCSYS510900")]
        public BusinessResult ActivatePublicApi(BECommonApiActivation beApiActivation)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // A new transactional session is opened. Only the activation-spec constraint is
            // checked, with no logon or authority requirement.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.ApiActivation = beApiActivation;

            methodContext.MethodCode = MethodCode_ActivatePublicApi;

            // 制約をチェックする
            methodContext.Constraints.Add(new SystemExceptionConstraintApiActivationSpec());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Runs only when SystemExceptionConstraintApiActivationSpec has passed.
            methodContext.ActivatePublicApi();

            return result;
        }

        /// <summary>
        /// Client-APIのアクティベーションを削除します。
        /// </summary>
        /// <param name="beApiActivation">Client-APIのアクティベーション情報</param>
        /// <returns>削除の実行結果</returns>
        /// <exception cref="TormetoBCException">Client-APIのアクティベーション情報を削除できない場合</exception>
        [MethodException(ExceptionVerbType.Erase, Subject = "Client-APIのアクティベーション情報", ErrCode = "BCSYS520900")]
        public BusinessResult EraseApiActivation(BECommonApiActivation beApiActivation)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.ApiActivation = beApiActivation;

            methodContext.MethodCode = MethodCode_EraseApiActivation;

            // 制約をチェックする
            methodContext.Constraints.Add(new SystemExceptionConstraintApiActivationSpec());
            // Erasing needs a logged-on system administrator in addition to a valid activation
            // spec.
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Client-APIのアクティベーション情報を削除する
            methodContext.EraseApiActivation();

            return result;
        }

        /// <summary>
        /// Client-APIのアクティベーション情報を取得します。
        /// </summary>
        /// <returns>Client-APIのアクティベーション情報の取得</returns>
        /// <exception cref="TormetoBCException">Client-APIのアクティベーション情報を取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "Client-APIのアクティベーション情報", ErrCode = "BCSYS530900")]
        public BusinessEntityResult<List<BECommonApiActivation>> GetApiActivations()
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<List<BECommonApiActivation>> result = new BusinessEntityResult<List<BECommonApiActivation>>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetApiActivations;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The list is returned only to a logged-on user with system administrator authority.
            result.Target = methodContext.GetApiActivations(false);

            return result;
        }

        /// <summary>
        /// Client-APIのアクティベーション情報を取得します。
        /// </summary>
        /// <param name="vendorId">ベンダーID値</param>
        /// <returns>該当するClient-APIのアクティベーション情報</returns>
        /// <exception cref="TormetoBCException">Client-APIのアクティベーション情報を取得できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Get, Subject = "Client-APIのアクティベーション情報", ErrCode = "BCSYS540900")]
        public BusinessEntityResult<BECommonApiActivation> QueryApiActivation(string vendorId)
        {
            // 戻り値となるbusiness contextを作る
            BusinessEntityResult<BECommonApiActivation> result = new BusinessEntityResult<BECommonApiActivation>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_QueryApiActivation;

            // No constraints are checked here. The full list is read with false and filtered in
            // memory.
            List<BECommonApiActivation> apiActivations = methodContext.GetApiActivations(false);
            // Case-insensitive match on VendorId, and the first match wins. "ABC" finds an entry
            // stored as "abc". With no match Target is null.
            result.Target = apiActivations.Where(x => string.Compare(x.VendorId, vendorId, true) == 0).FirstOrDefault();

            return result;
        }

        /// <summary>
        /// 適用されているライセンスキーに含まれるClient-APIの発行許可のステータスを確認します。
        /// </summary>
        /// <param name="apiLicenseKey">Client-APIのライセンスキー</param>
        /// <returns>確認の実行結果</returns>
        /// <exception cref="TormetoBCException">Client-APIのライセンスキーを確認できない場合</exception>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Check, Subject = "Client-APIのライセンス要件", ErrCode = "BCSYS550900")]
        public BusinessResult VerifyPublicApiRequirement(string apiLicenseKey)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.ApiLicenseKey = apiLicenseKey;

            methodContext.MethodCode = MethodCode_VerifyPublicApiRequirement;

            // The API license constraint is evaluated before anything else in this method.
            methodContext.Constraints.Add(new SystemConstraintApiLicense());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // アクティベーション情報の取得は、APIライセンスが未適用の場合のみ行う
            if (string.IsNullOrEmpty(apiLicenseKey))
            {
                // The context verification runs only when no API license key was given. A
                // non-empty key is judged by the constraint above alone.
                methodContext.VerifyPublicApiLicense();
            }

            return result;
        }

        /// <summary>
        /// Client-APIで使用できるライセンスの数を変更します。
        /// </summary>
        /// <param name="targetAppId">ライセンスを使用するアプリケーションのアプリケーションID値</param>
        /// <returns>変更の実行結果</returns>
        /// <exception cref="TormetoBCException">Client-APIで使用できるライセンスの数を変更できない場合</exception>
        [MethodException(ExceptionVerbType.Execute, Subject = "ライセンスの発行", ErrCode = "BCSYS560900")]
        public BusinessResult PublishCal(string targetAppId)
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.MethodCode = MethodCode_PublishCal;

            // 制約をチェックする
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemExceptionConstraintExistSystemInfo());
            // Publishing needs a logged-on user and existing system info; the CALs are then
            // published for targetAppId.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // ライセンスを発行する
            methodContext.PublishCal(targetAppId);

            return result;
        }

        /// <summary>
        /// 発行されたライセンスを取得します。
        /// </summary>
        /// <returns>発行されたライセンス</returns>
        /// <exception cref="TormetoBCException">発行されたライセンスを取得できない場合</exception>
        [MethodException(ExceptionVerbType.Calc, Subject = "発行されたライセンス", ErrCode = "BCSYS565900")]
        internal int CalculatePublishedCal_Internal()
        {
            // Internal helper with no result object or constraints; the context returns the
            // published count directly.
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext();

            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_CalculatePublishedCal_Internal;

            // 発行ライセンス数を返却する
            return methodContext.CalculatePublishedCal();
        }

        /// <summary>
        /// システム領域の識別値を取得します。
        /// </summary>
        /// <returns>識別値情報</returns>
        /// <exception cref="TormetoBCException">識別値を取得できない場合</exception>
        /// <remarks>
        /// <para>識別値はシステム領域に対して一意です。</para>
        /// </remarks>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Get, Subject = "システム領域の識別値", ErrCode = "BCSYS570900")]
        public BusinessStringResult GetSystemAreaIdentity()
        {
            BusinessStringResult result = new BusinessStringResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();

            // SQL Serverの場合は契約IDのパス値、それ以外はデータベースサーバー名を取得する
            string dbServerName = null;
            // On SQL Server the identity source is the service user id, taken from the web session
            // slot or from the selected local session. Other servers use the session's server
            // name.
            if (DatabaseFactory.ServerType == DatabaseServerType.SqlServer)
            {
                if (TORMETO.Services.ServiceEnvironment.IsWeb)
                {
                    dbServerName = (string)TORMETO.Services.ServiceEnvironment.SessionSlot.GetValue("ServiceUserId");
                }
                else
                {
                    dbServerName = TORMETO.Services.ServiceUserSelector.Instance.SelectedSession.ServiceUserId;
                }
            }
            else
            {
                dbServerName = bpContext.Session.ServerName;
            }

            // The source and SystemAreaName are joined, upper-cased and hashed with SHA-512. For
            // example "user01" and "Sys" give the hash of "USER01SYS", so letter case does not
            // change the identity. A null source adds nothing to the joined string.
            result.BusinessValue = TORMETO.BaseFramework.StringTool.ConvertToSHA512Hash((dbServerName + bpContext.SystemAreaName).ToUpper());

            return result;
        }

        /// <summary>
        /// システム領域の識別値を取得します。
        /// </summary>
        /// <returns>識別値情報</returns>
        /// <exception cref="TormetoBCException">識別値を取得できない場合</exception>
        /// <remarks>
        /// <para>識別値はシステム領域に対して一意です。</para>
        /// </remarks>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Get, Subject = "システム領域の識別値", ErrCode = "BCSYS570900")]
        internal BusinessStringResult GetSystemAreaIdentity_Internal()
        {
            BusinessStringResult result = new BusinessStringResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();

            // SQL Serverの場合は契約IDのパス値、それ以外はデータベースサーバー名を取得する
            string dbServerName = null;
            // Holds a readable description of where dbServerName came from, used only in the error
            // message below.
            string propertyExpressin = null;
            if (DatabaseFactory.ServerType == DatabaseServerType.SqlServer)
            {
                if (TORMETO.Services.ServiceEnvironment.IsWeb)
                {
                    dbServerName = (string)TORMETO.Services.ServiceEnvironment.SessionSlot.GetValue("ServiceUserId");
                    propertyExpressin = "ServiceEnvironment.SessionSlot.GetValue(\"ServiceUserId\")";
                }
                else
                {
                    // A service exception from the local session selector is wrapped in
                    // TormetoBCException with a message saying the identity cannot be created.
                    try
                    {
                        dbServerName = TORMETO.Services.ServiceUserSelector.Instance.SelectedSession.ServiceUserId;
                        propertyExpressin = "ServiceUserSelector.Instance.SelectedSession.ServiceUserId";
                    }
                    catch (TORMETO.Services.TormetoServiceException e)
                    {
                        throw new TormetoBCException("契約ユーザー設定を取得できませんでした。システム領域識別値は作成できません。", e);
                    }
                }
            }
            else
            {
                dbServerName = bpContext.Session.ServerName;
                propertyExpressin = "BPContext.Session.ServerName";
            }

            // Unlike GetSystemAreaIdentity, this version throws on an empty source or an empty
            // area name, so it never hashes an incomplete string.
            if (string.IsNullOrEmpty(dbServerName))
            {
                throw new TormetoBCException($"{propertyExpressin} が null または 空です。システム領域識別値は作成できません。");
            }

            if (string.IsNullOrEmpty(bpContext.SystemAreaName))
            {
                throw new TormetoBCException($"BPContext.SystemAreaName が null または 空です。システム領域識別値は作成できません。");
            }

            // The same joining, upper-casing and SHA-512 hashing as the public method, so both
            // give the same value when the inputs are present.
            result.BusinessValue = TORMETO.BaseFramework.StringTool.ConvertToSHA512Hash((dbServerName + bpContext.SystemAreaName).ToUpper());

            return result;
        }

        /// <summary>
        /// システム領域のフィンガープリントを取得します。
        /// </summary>
        /// <returns>フィンガープリント情報</returns>
        /// <exception cref="TormetoBCException">フィンガープリントを取得できない場合</exception>
        /// <remarks>
        /// <para>フィンガープリントはシステム領域に対して一意です。</para>
        /// <para>アプリケーションの終了時にディスクに書きだしますが、再取得時にはメモリ上の値で上書きします。（ディスク上の値は再取得では更新されません）</para>
        /// <para>二重起動が不可な条件のもとでも値が安定するように、再取得の都度決定的にフィンガープリントを作成しています。</para>
        /// </remarks>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Get, Subject = "システム領域のフィンガープリント", ErrCode = "BCSYS580900")]
        public BusinessStringResult GetSystemAreaFingerprint()
        {
            // Available only when the server type is not SQL Server; otherwise it throws
            // InvalidOperationException before doing any work.
            if (DatabaseFactory.ServerType == DatabaseServerType.SqlServer)
            {
                throw new InvalidOperationException();
            }

            BusinessStringResult result = new BusinessStringResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            BPContext bpContext = CallContextAccessor.GetBPContext();
            // The area name is required, although the hash below is built from the UUID alone.
            if (string.IsNullOrEmpty(bpContext.SystemAreaName))
            {
                throw new TormetoBCException($"BPContext.SystemAreaName が null または 空です。システムのフィンガープリントは作成できません。");
            }

            // The fingerprint is the SHA-512 hash of the 16 bytes of the context's UUID.
            result.BusinessValue = TORMETO.BaseFramework.StringTool.ConvertToSHA512Hash(methodContext.GetUuid().ToByteArray());

            return result;
        }

        /// <summary>システム領域を削除します。</summary>
        /// <returns>実行結果</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "システム領域の削除", ErrCode = "BCSYS600900")]
        public BusinessResult EraseSystem()
        {
            // 戻り値となるbusiness contextを作る
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);

            // A new transactional session is opened for the erasure.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.MethodCode = MethodCode_EraseSystem;

            try
            {
                methodContext.EraseSystem();
            }
            catch (TormetoSessionNotAvailableException)
            {
                // Session loss is rethrown so the caller sees it. Other framework exceptions
                // become a result error.
                throw;
            }
            catch (TormetoException e)
            {
                // Any other TormetoException is turned into error BCSYS600501 with a fixed
                // message. The causes are appended below.
                result.ErrorCode = "BCSYS600501";
                result.ErrorMessage = "データ領域情報の削除に失敗しました。";

                // エラーの原因をErrorMessageに追記する
                StringBuilder innerMessage = new StringBuilder();
                // Walks the exception and all its inner exceptions, one line each. For outer "A"
                // with inner "B", two newlines, the cause heading, a newline, "A", a newline and
                // "B" are appended to the message.
                for (Exception ex = e; ex != null; ex = ex.InnerException)
                {
                    innerMessage.AppendLine().Append(ex.Message);
                }
                if (0 < innerMessage.Length)
                {
                    result.ErrorMessage += Environment.NewLine + Environment.NewLine + "【原因】" + innerMessage.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// システムが認証を行うために活性化したアプリケーションが使用するデータベースを取得します。
        /// </summary>
        /// <param name="date">技術サポート画面の入力日</param>
        /// <param name="hashedPassword">技術サポート画面の入力パスワード</param>
        /// <param name="unitId">アプリケーション構成ID</param>
        /// <returns>アプリケーションが使用するデータベースリスト</returns>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Find, Subject = "アプリケーションで使用するデータベース", ErrCode = "BCSYS610900")]
        public BusinessResult<List<string>> FindAppSystemDatabases(IntDate date, string hashedPassword, string unitId)
        {
            // No session or constraints here; access rests only on the support certification
            // below.
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);
            methodContext.MethodCode = MethodCode_FindAppSystemDatabases;

            // 認証できた場合だけ取得する
            if (methodContext.CertifyForSupport(date, hashedPassword))
            {
                // When certification fails, BusinessValue stays null.
                result.BusinessValue = methodContext.FindDatabases(unitId);
            }

            return result;
        }

        /// <summary>
        /// アプリケーションで使用するデータベースを分離します。
        /// </summary>
        /// <param name="date">技術サポート画面の入力日</param>
        /// <param name="hashedPassword">技術サポート画面の入力パスワード</param>
        /// <param name="databaseName">分離するデータベース名</param>
        /// <returns>実行結果（エラーの可否）</returns>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Find, Subject = "アプリケーションで使用するデータベース", ErrCode = "BCSYS620900")]
        public BusinessResult DetachAppSystemDatabase(IntDate date, string hashedPassword, string databaseName)
        {
            BusinessResult result = new BusinessResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);
            methodContext.MethodCode = MethodCode_DetachAppSystemDatabase;

            // 認証できた場合だけ実行する
            if (methodContext.CertifyForSupport(date, hashedPassword))
            {
                // The detach runs only after CertifyForSupport accepts the date and hashed
                // password.
                methodContext.DetachDatabase(databaseName);
            }

            return result;
        }

        /// <summary>
        /// ストレージ使用量を計算します。
        /// </summary>
        /// <param name="beCondition">算出条件</param>
        /// <returns>領域情報、処理の成否、状態情報、エラーコード、エラーメッセージ</returns>
        [MethodException(ExceptionVerbType.Calc, Subject = "ストレージ使用量", ErrCode = "BCSYS630900")]
        public BIStorageUsageResult CalculateStorageUsage(BECommonUserDataSizeCondition beCondition)
        {
            BIStorageUsageResult result = new BIStorageUsageResult();
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext(result);
            BPContext bpContext = CallContextAccessor.GetBPContext();

            // The condition is stored on the context before the constraint below, which reads it
            // from there.
            methodContext.DataSizeCondition = beCondition;

            methodContext.MethodCode = MethodCode_CalculateStorageUsage;

            // 制約をチェックする
            methodContext.Constraints.Add(new SystemExceptionConstraintDataSizeCondition());
            // Returns with an error before any session is opened when the size condition is
            // rejected.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            List<BECommonUserDataSize> sizeList = new List<BECommonUserDataSize>();
            int userDataCount = 0;
            // The two counters are compared against LimitDatabaseCount. userDataCount stays 0 in
            // simplified mode, so only legacy databases count toward the limit there.
            int legacyDataCount = 0;

            // データベースサーバーの種類
            var databaseServerType = DACommonFactory.Instance.ServerType;

            // 簡易計算
            if (beCondition.SimplifiedCalculation)
            {
                // 簡易計算フラグを立てる
                result.SimplifiedCalculation = true;

                // SQL Server版では運用領域が存在する場合だけ計算する
                if (databaseServerType == DatabaseServerType.SqlServer)
                {
                    // In simplified mode on SQL Server, the total is computed only when the
                    // operation area exists. Otherwise the method returns with
                    // SimplifiedCalculation set and UserDataSizes left unset.
                    if (methodContext.ExistTormetoOp())
                    {
                        bpContext.OpenTormetoOpSession();
                    }
                    else
                    {
                        return result;
                    }
                }
                else
                {
                    // Other server types compute the simplified total through the master session.
                    bpContext.OpenMasterSession();
                }

                try
                {
                    // Simplified mode yields one total row instead of per-database rows.
                    BECommonUserDataSize total = methodContext.CalculateTotalSizeInSimple();
                    sizeList.Add(total);
                }
                finally
                {
                    // ユーザー情報検索のためのセッションを閉じる
                    bpContext.CloseSession();
                }
            }
            // 通常計算
            else
            {
                // アプリケーション領域からユーザーデータ検索とストラクチャー算出
                if (beCondition.IsTargetDataType(UserDataType.Root, UserDataType.System))
                {
                    // Per-database sizes are searched only when Root or System data types are
                    // requested, through a master session closed in the finally block.
                    bpContext.OpenMasterSession();
                    try
                    {
                        // アプリケーション名とアプリケーションエイリアスのリストからアプリケーション領域の
                        // ユーザーデータ種別、アプリケーション特定のためのキー、データベース名を取得します。
                        List<BECommonUserDataSize> userDataSizes = methodContext.FindAllAppUserData();
                        // A limit of 0 means unlimited. With a limit of 5 and 6 user databases, no
                        // sizes are computed and LimitCountOver is set.
                        userDataCount = userDataSizes.Count;

                        // 上限値設定の判定とリストの作成
                        if (beCondition.LimitDatabaseCount == 0 || userDataCount <= beCondition.LimitDatabaseCount)
                        {
                            // SQL Serverのときは、接続を切り替えず、相手方データベースのストレージ領域サイズを直接検索して算出します。
                            if (databaseServerType == DatabaseServerType.SqlServer && 0 < userDataCount)
                            {
                                // SQL Server measures the other databases directly from this
                                // connection, and only when there is at least one.
                                methodContext.CalculateSizeList(userDataSizes);
                            }
                            // それ以外のときは、アプリケーション領域を切り替えながらストレージ領域サイズを算出します。
                            else
                            {
                                // Other servers switch the session per data area while enumerating
                                // and measure each area in turn.
                                foreach (var userData in methodContext.EnumerateUserDataWithSessionBlocks(userDataSizes))
                                {
                                    methodContext.CalculateSize(userData);
                                }
                            }
                            // The sizes are added only when the count was within the limit.
                            sizeList.AddRange(userDataSizes);
                        }
                        else
                        {
                            result.LimitCountOver = true;
                        }
                    }
                    finally
                    {
                        // ユーザー情報検索のためのセッションを閉じる
                        bpContext.CloseSession();
                    }
                }
            }

            // アプリケーション領域からレガシーストレージ領域算出（SQL Serverのみ）
            if ((databaseServerType == DatabaseServerType.SqlServer && beCondition.IsTargetDataType(UserDataType.Unspecified))
                && !result.LimitCountOver)
            {
                // Legacy mode is switched on just for this session and reset in the outer finally,
                // even if opening or measuring throws.
                bpContext.LegacySessionMode = true;
                try
                {
                    bpContext.OpenMasterSession();
                    try
                    {
                        List<BECommonUserDataSize> userDataSizes = methodContext.FindLegacyAppUserData();
                        // The limit check adds both counts. With a limit of 10, 7 user databases
                        // and 4 legacy ones give 11, so the whole list is cleared, including the
                        // user rows added above.
                        legacyDataCount = userDataSizes.Count;

                        // 上限値設定の判定とリストの作成
                        if (beCondition.LimitDatabaseCount == 0 || userDataCount + legacyDataCount <= beCondition.LimitDatabaseCount)
                        {
                            // 算出
                            if (0 < legacyDataCount)
                            {
                                // Sizes are measured only when legacy databases exist; an empty
                                // list is still appended.
                                methodContext.CalculateSizeList(userDataSizes);
                            }
                            sizeList.AddRange(userDataSizes);
                        }
                        else
                        {
                            // クリアして上限値オーバーフラグをたてる
                            sizeList.Clear();
                            // Clearing keeps the result from showing a partial list once the
                            // combined limit is exceeded.
                            result.LimitCountOver = true;
                        }
                    }
                    finally
                    {
                        // ユーザー情報検索のためのセッションを閉じる
                        bpContext.CloseSession();
                    }
                }
                finally
                {
                    // Always reset, so later sessions in this context are opened in normal mode.
                    bpContext.LegacySessionMode = false;
                }
            }

            // 他のアプリケーション用情報
            if (beCondition.OtherAppcationsSummary)
            {
                // レガシーストレージ領域以外はそのまま出力する
                var otherAppications = sizeList.Where(x => x.DataType == UserDataType.Root || x.DataType == UserDataType.System || x.DataType == UserDataType.User).ToList();
                // レガシーストレージ領域を集計する
                long legacySizeTotal = sizeList.Where(x => x.DataType == UserDataType.Unspecified).Sum(x => x.Size);

                // システム管理領域
                var systemManagementArea = otherAppications.Where(x => x.DataType == UserDataType.System);
                // In summary mode, Root, System and User rows are kept, and Unspecified rows are
                // folded into one total. System rows get a fixed display name in place of their
                // database name.
                foreach (BECommonUserDataSize item in systemManagementArea)
                {
                    item.DatabaseName = "システム管理領域";
                }

                // レガシーストレージ領域
                if (0 < legacySizeTotal)
                {
                    // A single aggregate row is added only when the legacy total is positive. For
                    // example, legacy rows of 100, 200 and 0 become one row of size 300.
                    otherAppications.Add(new BECommonUserDataSize
                    {
                        DataType = UserDataType.Unspecified,
                        DatabaseName = "その他PCA製品領域",
                        Size = legacySizeTotal,
                    });
                }

                // Sorted by DataType and then by DatabaseName.
                result.UserDataSizes = otherAppications.OrderBy(x => x.DataType).ThenBy(x => x.DatabaseName).ToList();
            }
            else
            {
                // Without the summary flag the raw list is returned, including separate legacy
                // rows.
                result.UserDataSizes = sizeList;
            }

            return result;
        }

        /// <summary>
        /// UnitIDを取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>UnitID</returns>
        /// <exception cref="TormetoBCException">UnitIDを取得できない場合</exception>
        [MethodException(ExceptionVerbType.Get, Subject = "アプリケーション構成ID", ErrCode = "BCSYS640900")]
        string IBCCommonSystemInternal.GetUnitId_Internal(string appId)
        {
            BCCommonSystemMethodContext methodContext = new BCCommonSystemMethodContext();

            // Opens a system session only if needed, then looks up the unit id through the
            // context.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_GetUnitId_Internal;

            // UnitIdを取得する
            return methodContext.GetUnitIdByAppId(appId);
        }
    }
}
