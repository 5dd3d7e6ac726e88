/*
 * Implements the session business component: logging on to the system, refreshing a web logon,
 * logging off explicitly or on expiry, selecting and releasing a data area, certifying a user,
 * cleaning up one logon, touching the last-access time, and a few internal lookups. Each public
 * operation creates a BCCommonSessionMethodContext, opens a system session, fills its Constraints
 * list, and calls CheckConstraints. A NotFound status makes the method return at once; otherwise
 * it calls the context's action methods. Every method that opens a new transactional system
 * session first calls SyncronizeProcess with the same key, "LogOnInfo". The internal helpers reuse
 * an open session and skip that step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.ExceptionManagement;
using TORMETO.Security;
using TORMETO.Services;
using TORMETO.TraceUtil;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 共通・セッション情報ビジネスコンポーネント
    /// </summary>
    [ExceptionContext("セッション情報", Code, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCCommonSession : BusinessComponentBase, IBCCommonSession, IBCCommonSessionInternal
    {
        /// <summary>
        /// コード
        /// </summary>
        internal const string Code = "BCSES";
        /// <summary>
        /// 名称
        /// </summary>
        internal const string Name = "セッション情報";
        /// <summary>
        /// 例外エラーコード
        /// </summary>
        internal const string ExpErrCode = "900";

        #region メソッドコード

        /// <summary>
        /// メソッドコード：ログオンして初期処理をする
        /// </summary>
        private const string MethodCode_LogOnSystem = Code + "300";
        /// <summary>
        /// メソッドコード：ログオンを更新する 
        /// </summary>
        private const string MethodCode_LogOnRefresh = Code + "305";
        /// <summary>
        /// メソッドコード：システム、データ領域からログオフする
        /// </summary>
        private const string MethodCode_LogOffSystem = Code + "310";
        /// <summary>
        /// メソッドコード：自動タイムアウトによりシステムからログオフする
        /// </summary>
        private const string MethodCode_LogOffExpired = Code + "315";
        /// <summary>
        /// メソッドコード：データ領域を選択する
        /// </summary>
        private const string MethodCode_LogOnDataArea = Code + "320";
        /// <summary>
        /// メソッドコード：データ領域の選択を解除する
        /// </summary>
        private const string MethodCode_LogOffDataArea = Code + "330";
        /// <summary>
        /// メソッドコード：ログオンユーザーを認証する
        /// </summary>
        private const string MethodCode_CertifyLogOnUser = Code + "350";
        /// <summary>
        /// メソッドコード：セッション情報を消去する
        /// </summary>
        private const string MethodCode_Cleanup = Code + "400";
        /// <summary>
        /// メソッドコード：選択可能なデータ領域を取得する
        /// </summary>
        private const string MethodCode_FindAvailableDataAreas_Internal = Code + "410";
        /// <summary>
        /// メソッドコード：すべてのデータ領域を取得する
        /// </summary>
        private const string MethodCode_FindAll_Internal = Code + "420";
        /// <summary>
        /// メソッドコード：最終アクセス日時を更新する
        /// </summary>
        private const string MethodCode_Touch = Code + "430";
        /// <summary>
        /// メソッドコード（内部用）：ログオンユーザーの存在を検査する
        /// </summary>
        private const string MethodCode_ExistLoggedOnUser_Internal = Code + "700";
        /// <summary>
        /// メソッドコード（内部用）：クライアント区分を取得する
        /// </summary>
        private const string MethodCode_GetClientType_Internal = Code + "710";
        /// <summary>
        /// メソッドコード：ログオンクッキーを消去する
        /// </summary>
        private const string MethodCode_ClearLogOnCookie_Internal = Code + "720";
        /// <summary>
        /// メソッドコード：ステートレスログオンセッションを検査する
        /// </summary>
        private const string MethodCode_CheckSessionlessConstraints = Code + "730";
        #endregion

        /// <summary>
        /// ログオンして初期処理をする
        /// </summary>
        /// <remarks>
        /// メソッドコード：BCSES300
        /// </remarks>
        /// <param name="beCondition">条件</param>
        /// <returns>実行結果</returns>
        /// <exception cref="TORMETO.TraceUtil.BusinessException">
        /// <para>実行結果[条件]不正。</para>
        /// <para>実行結果[アプリケーションの制限]不正。</para>
        /// <para>実行結果[ライセンス]不正。</para>
        /// <para>実行結果[ユーザーに制限]不正。</para>
        /// <para>実行結果[統合認証ロール]不正。</para>
        /// <para>実行結果[組込ユーザー制限]不正。</para>
        /// <para>実行結果[Windows認証不正]不正。</para>
        /// <para>実行結果[管理クライアント多重ログオン防止]不正。</para>
        /// <para>実行結果[メインクライアント多重ログオン防止]不正。</para>
        /// <para>実行結果[同一ユーザー多重ログオン防止]不正。</para>
        /// <para>実行結果[ライセンスアベイラビリティ]不正。</para>
        /// <para>実行結果[CALライセンス上限]不正。</para>
        /// <para>実行結果[パスワードレス機能]不正。</para>
        /// <para>実行結果[パスワード]不正。</para>
        /// <para>実行結果[パスワード機能]不正。</para>
        /// <para>実行結果[ワンタイムパスワードとの整合性]不正。</para>
        /// <para>実行結果[認証アプリ機能]不正。</para>
        /// <para>実行結果[認証アプリとの整合性]不正。</para>
        /// </exception>
        /// <authority>なし</authority>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.LogOn, Subject = "システム領域", ErrCode = "BCSES300900")]
        [OperationLogEntry(OperationLogType.Logon, "[@AppName]にログオン", SystemArea = true)]
        [TransactionTimeoutSupported(20, "BCCommonSession.LogOnSystem", "BCSES300405", "一定時間内にアプリケーションへログオンできませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BICommonLogOnSystemResult LogOnSystem(BECommonLogOnSystemCondition beCondition)
        {
            // The result is handed to the method context at construction. Every exit path returns
            // this same object, so whatever bcmc records into it during checks or packaging is
            // what the caller receives.
            BICommonLogOnSystemResult result = new BICommonLogOnSystemResult();

            // The call context is fetched up front because it is only used at the end, to fill the
            // operation-log placeholder.
            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            // MethodBase.GetCurrentMethod gives this method, so the timeout read here is the one
            // declared in its own TransactionTimeoutSupported attribute (20). The session timeout
            // therefore follows that attribute without repeating the number.
            TransactionTimeoutSupportedAttribute transcationTimeout =
                CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            // AlwaysNewOpen with TransactionBehavior.Begin gives this logon its own system session
            // and transaction, using the attribute's timeout.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            // Every method in this class that opens a new transactional system session calls this
            // with the key "LogOnInfo" right after opening it, before any check reads logon
            // records.
            SyncronizeProcess("LogOnInfo");

            // The condition must be on the context before CheckConstraints runs, because the
            // argument, user, password and license checks are evaluated through bcmc.
            bcmc.Condition = beCondition;

            bcmc.MethodCode = MethodCode_LogOnSystem;

            // Public system information is checked first; its result is later read as
            // result.SystemInfo for the op-log summary.
            bcmc.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            bcmc.Constraints.Add(new SessionExceptionConstraintArgs());
            bcmc.Constraints.Add(new SessionConstraintLicense());

            bcmc.Constraints.Add(new SessionConstraintExistUser());
            bcmc.Constraints.Add(new SessionConstraintAvailableUser());

            bcmc.Constraints.Add(new SessionConstraintIntegrationRole());

            bcmc.Constraints.Add(new SessionConstraintBuiltinUser());
            bcmc.Constraints.Add(new SessionConstraintWindowsCertification());

            bcmc.Constraints.Add(new SessionConstraintAdminClientExclusive());
            bcmc.Constraints.Add(new SessionConstraintMainClientExclusive());
            bcmc.Constraints.Add(new SessionConstraintDoubleLogOn());

            bcmc.Constraints.Add(new SessionConstraintLicenseAvailable());

            bcmc.Constraints.Add(new SessionConstraintCalLicenseLimit());

            // Only an explicit true selects the passwordless checks (enabled, public key,
            // authentication). Any other value falls to the password branch: password, password
            // enabled, one-time password and authenticator app.
            if (true == beCondition.Passwordless)
            {
                // パスワードレス認証時
                bcmc.Constraints.Add(new SessionConstraintPasswordlessEnabled());
                bcmc.Constraints.Add(new SessionConstraintSystemUserPublicKey());
                bcmc.Constraints.Add(new SessionConstraintPasswordlessAuth());
            }
            else
            {
                bcmc.Constraints.Add(new SessionConstraintPassword());
                bcmc.Constraints.Add(new SessionConstraintPasswordEnabled());
                bcmc.Constraints.Add(new SessionConstraintOnetimePassword());
                bcmc.Constraints.Add(new SessionConstraintAuthenticatorApp());
            }

            // The license, user, multiple-logon, CAL and authentication constraints above all feed
            // this one call. A NotFound status means a constraint failed, and its error code is on
            // checkResult.
            BusinessResult checkResult = bcmc.CheckConstraints();
            if (checkResult.Status == BusinessStatus.NotFound)
            {
                // Only failures whose error code ends in "301" or "302" call LockoutIfTrialOver.
                // Every other failure returns the result untouched by this method.
                if (checkResult.ErrorCode.EndsWith("301") || checkResult.ErrorCode.EndsWith("302"))
                {
                    bcmc.LockoutIfTrialOver();
                }
                return result;
            }

            try
            {
                // Writes the logon row. A concurrent logon can still hit the unique key here even
                // after the double-logon check passed, because the check and the insert are
                // separate steps.
                bcmc.LogOnSystem();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // Only the UK_Common_App_LogOnInfo unique key is turned into a business error. Any
                // other duplicate-key violation is rethrown to the caller unchanged.
                if (ex.Constraint != "UK_Common_App_LogOnInfo")
                {
                    throw;
                }
                // Reports the collision as the same double-logon constraint error that the
                // pre-check would have produced, so callers see one error for both paths.
                bcmc.SetConstraintError(new SessionConstraintDoubleLogOn());
                return result;
            }

            // Certificate cookies are prepared and created only when running in the web
            // environment. Other clients get no cookie work here.
            if (ServiceEnvironment.IsWeb)
            {
                bcmc.PrepareCertInitCookie();
                bcmc.CreateCertCookie();
            }

            // Packaging fills the result. When it reports false, the method returns before the
            // backup-code update and the op-log summary.
            if (!bcmc.PackageLogOnSystem())
            {
                return result;
            }

            // A false return here also ends the method early, skipping the op-log summary.
            if (!bcmc.UpdateBackupCodeUsed())
            {
                return result;
            }

            // The key "@AppName" matches the placeholder in this method's OperationLogEntry
            // message. The cast assumes result.SystemInfo holds a BECommonPublicSystemInfo.
            bpContext.SetOpLogSummary("@AppName", ((BECommonPublicSystemInfo)result.SystemInfo).AppName);
            return result;
        }

        /// <summary>
        /// ログオンを更新する
        /// </summary>
        /// <param name="beCondition">条件</param>
        /// <remarks>
        /// メソッドコード：BCSES305
        /// </remarks>
        /// <returns>実行結果</returns>
        /// <exception cref="TORMETO.TraceUtil.BusinessException">
        /// <para>実行結果[クッキー]不正。</para>
        /// <para>実行結果[ユーザー]不正。</para>
        /// <para>実行結果[管理クライアント多重ログオン防止]不正。</para>
        /// <para>実行結果[同一ユーザー多重ログオン防止]不正。</para>
        /// <para>実行結果[CALライセンス上限]不正。</para>
        /// </exception>
        /// <authority>なし</authority>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.LogOn, Subject = "システム領域", ErrCode = "BCSES305900")]
        [OperationLogEntry(OperationLogType.Logon, "[@AppName]へのログオン更新", SystemArea = true)]
        [TransactionTimeoutSupported(20, "BCCommonSession.LogOnRefresh", "BCSES305409", "一定時間内にアプリケーションへのログオンを更新できませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BICommonLogOnSystemResult LogOnRefresh(BECommonLogOnSystemCondition beCondition)
        {
            // Same result-ownership pattern as LogOnSystem: bcmc writes into this object and every
            // path returns it.
            BICommonLogOnSystemResult result = new BICommonLogOnSystemResult();

            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            // Opens a new transactional system session with the timeout from this method's own
            // attribute, then synchronizes on "LogOnInfo" like the other logon methods.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            bcmc.Condition = beCondition;

            bcmc.MethodCode = MethodCode_LogOnRefresh;

            bcmc.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            // The first stage only validates web arguments and that the logon cookie exists; user
            // and license checks wait until it is known whether the logon row is gone.
            bcmc.Constraints.Add(new SessionExceptionConstraintArgsWeb());
            bcmc.Constraints.Add(new SessionConstraintExistCookie());

            if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
            {
                return result;
            }

            // Stays false when the existing logon row is still present. It becomes true only after
            // a new row is written, and it controls both packaging and the op-log summary below.
            bool isLogOn = false;
            // When RetrieveLogOnInfoWeb finds the row, the session context is rebuilt from it and
            // the timeout extended; no constraints beyond the first stage are checked on this
            // path.
            if (bcmc.RetrieveLogOnInfoWeb())
            {
                // ログオン情報が残っている場合

                // セッション情報を更新する
                bcmc.SetupBPContextSession();

                // ログオン時間の延長
                bcmc.ExtendLogOnTimeout();
            }
            else
            {
                // ログオン情報が削除されている場合
                bcmc.SetupRefreshCondition();

                // Clearing removes the first-stage constraints so that only the re-logon checks
                // (user exists and is available, admin-client exclusivity, double logon, CAL
                // limit) run in the second CheckConstraints call.
                bcmc.Constraints.Clear();
                bcmc.Constraints.Add(new SessionConstraintExistUser());
                bcmc.Constraints.Add(new SessionConstraintAvailableUser());
                bcmc.Constraints.Add(new SessionConstraintAdminClientExclusive());
                bcmc.Constraints.Add(new SessionConstraintDoubleLogOn());
                bcmc.Constraints.Add(new SessionConstraintCalLicenseLimit());

                // A failed re-logon check returns before any row is written, so isLogOn stays
                // false.
                if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
                {
                    return result;
                }

                try
                {
                    // isLogOn is set only after LogOnSystem returns without throwing; a thrown
                    // exception leaves it false.
                    bcmc.LogOnSystem();
                    isLogOn = true;
                }
                catch (DuplicateKeyConstraintException ex)
                {
                    // As in LogOnSystem, only the UK_Common_App_LogOnInfo key becomes a
                    // double-logon business error; other keys are rethrown.
                    if (ex.Constraint != "UK_Common_App_LogOnInfo")
                    {
                        throw;
                    }
                    bcmc.SetConstraintError(new SessionConstraintDoubleLogOn());
                    return result;
                }
            }

            // The cookie is refreshed on both paths, whether the row was found or written anew.
            bcmc.RefreshCertCookie();

            // isLogOn tells packaging whether a new logon was made, so the result for a plain
            // extension and for a re-logon can differ.
            if (!bcmc.PackageLogOnRefresh(isLogOn))
            {
                return result;
            }

            // Only a re-logon is summarized in the operation log. The name here comes from
            // bcmc.SystemInfo, not from result.SystemInfo as in LogOnSystem.
            if (isLogOn)
            {
                bpContext.SetOpLogSummary("@AppName", ((BECommonPublicSystemInfo)bcmc.SystemInfo).AppName);
            }
            return result;
        }


        /// <summary>
        /// システム、データ領域からログオフする
        /// </summary>
        /// <remarks>
        /// メソッドコード：BCSES310
        /// </remarks>
        /// <exception cref="TORMETO.TraceUtil.BusinessException">
        /// <para>実行結果[クッキー]不正。</para>
        /// </exception>
        /// <returns>実行結果</returns>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.LogOff, Subject = "システム領域", ErrCode = "BCSES310900")]
        [OperationLogEntry(OperationLogType.Logoff, "[@AppName]からログオフ", SystemArea = true)]
        [TransactionTimeoutSupported(20, "BCCommonSession.LogOffSystem", "BCSES310406", "一定時間内にアプリケーションからログオフできませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BusinessResult LogOffSystem()
        {
            BusinessResult result = new BusinessResult();

            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            // データベースが使用できない場合、何もしない
            if (DatabaseSession.Unavailable)
            {
                return result;
            }

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            // Opened only after the availability check, so an unavailable database never reaches
            // session creation.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            bcmc.MethodCode = MethodCode_LogOffSystem;

            // Requires a logon id and an existing logon; either failing ends the method.
            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnId());

            bcmc.Constraints.Add(new SessionExceptionConstraintExistLogOn());

            // From here result refers to the object CheckConstraints returns, and that object is
            // what every later path returns. bcmc still holds the object passed at construction.
            result = bcmc.CheckConstraints();
            if (result.Status == BusinessStatus.NotFound)
            {
                return result;
            }

            // Temporaries and the logon row are removed only for a sessionful session. A
            // sessionless caller skips straight to reading public system information.
            if (bpContext.Session.IsSessionfull())
            {
                // Data-area temporaries are cleaned only when IsSystemLoggedOn is false. System
                // temporaries are cleaned on both branches, and both cleanups run before
                // LogOffSystem.
                if (!bcmc.IsSystemLoggedOn())
                {
                    bcmc.CleanupDataAreaTemporaries();
                }
                bcmc.CleanupSystemTemporaries();

                bcmc.LogOffSystem();
            }

            // If public system information cannot be read, the method returns without setting the
            // op-log summary.
            if (!bcmc.RetrievePublicSystemInfo())
            {
                return result;
            }

            bpContext.SetOpLogSummary("@AppName", bcmc.PublicSystemInfo.AppName);
            return result;
        }
        /// <summary>
        /// 自動ログオフ
        /// </summary>
        /// <returns>実行結果</returns>
        /// <remarks>
        /// メソッドコード：BCSES315
        /// </remarks>
        [OperationLogEntry(OperationLogType.Logoff, "[@AppName]から自動ログオフ", SystemArea = true)]
        [MethodException(ExceptionVerbType.LogOff, Subject = "システム領域", ErrCode = "BCSES315900")]
        [TransactionTimeoutSupported(20, "BCCommonSession.LogOffExpired", "BCSES315406", "一定時間内にアプリケーションからログオフできませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BusinessBoolResult LogOffExpired()
        {
            // BusinessValue starts at its default and is set true only when the logon is confirmed
            // gone, either by cleanup or by finding no row.
            BusinessBoolResult result = new BusinessBoolResult();

            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            // New transactional system session with this method's attribute timeout, followed by
            // the shared "LogOnInfo" synchronization.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            bcmc.MethodCode = MethodCode_LogOffExpired;

            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnId());

            // Public system information is required here because its AppName is used for the
            // op-log summary at the end.
            bcmc.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
            {
                return result;
            }

            // Expired cookies are cleaned before the logon row is looked up, regardless of whether
            // the row exists.
            bcmc.CleanupExpiryCookie();

            // When no row is found, the logoff is treated as already done and BusinessValue is set
            // true.
            if (bcmc.RetrieveLogOnInfo())
            {
                // システムログオン情報が見つかる場合
                if (!bcmc.RetrieveSystemInfo())
                {
                    // Without system information the method returns with BusinessValue still false
                    // and no op-log summary.
                    return result;
                }

                // The logon row loaded by RetrieveLogOnInfo is what the expiry test and the
                // cleanup use.
                BECommonLogOnInfo beLogOnInfo = bcmc.LogOnInfo;

                short logOnExpiry = bcmc.SystemInfo.WebLogOnExpiry;
                logOnExpiry = 0;

                if (beLogOnInfo.IsExpired(logOnExpiry))
                {
                    // 既にタイムアウトしていたら
                    BusinessResult removeResult = new BCCommonSession().Cleanup(beLogOnInfo.LogOnId);
                    if (removeResult.Status == BusinessStatus.Ok)
                    {
                        // 終端処理に成功していたらフラグアップ
                        result.BusinessValue = true;
                    }
                }
            }
            else
            {
                // 見つからない場合、終端処理をしたものとして扱う。
                result.BusinessValue = true;
            }

            // The operation log is summarized only when the logoff happened or the row was already
            // gone.
            if (result.BusinessValue)
            {
                bpContext.SetOpLogSummary("@AppName", bcmc.PublicSystemInfo.AppName);
            }

            return result;
        }

        /// <summary>
        /// データ領域を選択する
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>実行結果</returns>
        /// <remarks>
        /// メソッドコード：BCSES320
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Execute, Subject = "データ領域の選択", ErrCode = "BCSES320900")]
        [OperationLogEntry(OperationLogType.SelectDataArea, "データ領域[@DataArea]を選択", SystemArea = true)]
        [TransactionTimeoutSupported(20, "BCCommonSession.LogOnDataArea", "BCSES320407", "一定時間内にデータ領域を選択できませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BICommonLogOnDataAreaResult LogOnDataArea(string dataArea)
        {
            // This result object is filled by bcmc and returned on every path.
            BICommonLogOnDataAreaResult result = new BICommonLogOnDataAreaResult();

            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            // Checks and the database-side selection run in a system session; it is closed at 560
            // before the data session opens.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            // The target area is set before the checks because the area argument, existence,
            // availability, database and version constraints all read it from bcmc.
            bcmc.TargetDataArea = dataArea;

            bcmc.MethodCode = MethodCode_LogOnDataArea;

            bcmc.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnId());
            bcmc.Constraints.Add(new SessionExceptionConstraintDataAreaArgument());
            bcmc.Constraints.Add(new SessionExceptionConstraintExistLogOn());

            bcmc.Constraints.Add(new SessionConstraintExistDataArea());
            bcmc.Constraints.Add(new SessionConstraintAvailableDataArea());
            bcmc.Constraints.Add(new SessionConstraintExistDatabase());
            bcmc.Constraints.Add(new SessionConstraintAreaDataVersionsInCompany());

            // Any failed area or logon check returns before anything is changed or cleaned.
            if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
            {
                return result;
            }

            // Runs after all constraints pass and before the selection is recorded; a false return
            // stops the method with nothing changed.
            if (!bcmc.ClearLocalDbsIfMissmatch())
            {
                return result;
            }

            // 選択前のデータ領域
            string previousDataArea = bpContext.LogOnDataArea;

            // Sessionful callers update the logon row in the database. Sessionless callers only
            // change the in-memory LogOnInfo in the else branch.
            if (bpContext.Session.IsSessionfull())
            {
                if (!bcmc.IsSystemLoggedOn())
                {
                    // Data-area temporaries are cleaned only when IsSystemLoggedOn is false,
                    // before the new area is recorded.
                    bcmc.CleanupDataAreaTemporaries();
                }

                try
                {
                    bcmc.LogOnDataArea();
                }
                catch (ReferenceConstraintException ex)
                {
                    // Only violations of FK_LogOnInfo_SystemUser or FK_LogOnInfo_DataAreaInfo
                    // become the data-area-missing error. Any other reference violation is
                    // rethrown.
                    if (ex.Constraint != "FK_LogOnInfo_SystemUser" && ex.Constraint != "FK_LogOnInfo_DataAreaInfo")
                    {
                        throw;
                    }
                    bcmc.SetConstraintError(new SessionConstraintExistDataArea());
                    return result;
                }
            }
            else if (bcmc.RetrieveLogOnInfo())
            {
                // Sessionless case: the loaded logon record gets the new area in memory only. If
                // no record is found, nothing is updated here.
                bcmc.LogOnInfo.DataArea = dataArea;
            }

            // The system session must be closed before the data session for the new area is opened
            // below.
            CloseSession();

            if (!bpContext.Session.IsSessionfull())
            {
                // A sessionless session gets the new area written into its own logon info, so
                // OpenDataSession targets it.
                bpContext.Session.SetLogOnInfo(null, dataArea);
            }

            // Unlike the system session, the data session is opened without the attribute's
            // timeout argument.
            OpenDataSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // On packaging failure the selection is moved back to previousDataArea before
            // returning, so the logon does not remain on the new area.
            if (!bcmc.PackageLogOnDataArea())
            {
                bcmc.LogBackOnDataArea(previousDataArea);
                return result;
            }

            bpContext.SetOpLogSummary("@DataArea", bcmc.LogOnInfo.DataArea);
            // The system-side operation log records the area that was left, while @DataArea in the
            // summary names the newly selected one.
            bpContext.SystemOpLogDataArea = previousDataArea;

            // The previous area's session pool is cleared only when that name is not a system area
            // name.
            if (!BECommonDataArea.IsSystemAreaName(previousDataArea))
            {
                bpContext.ClearSessionPool(previousDataArea);
            }
            return result;
        }

        /// <summary>
        /// データ領域の選択を解除する
        /// </summary>
        /// <returns>実行結果</returns>
        /// <remarks>
        /// メソッドコード：BCSES330
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Execute, Subject = "データ領域の選択解除", ErrCode = "BCSES330900")]
        [OperationLogEntry(OperationLogType.SelectDataArea, "データ領域[@DataArea]の選択を解除", SystemArea = true)]
        [TransactionTimeoutSupported(20, "BCCommonSession.LogOffDataArea", "BCSES330408", "一定時間内にデータ領域の選択を解除できませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BusinessResult LogOffDataArea()
        {
            BusinessResult result = new BusinessResult();

            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            // New transactional system session plus the shared "LogOnInfo" synchronization, as in
            // the other state-changing methods.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            bcmc.MethodCode = MethodCode_LogOffDataArea;

            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnId());
            bcmc.Constraints.Add(new SessionExceptionConstraintExistLogOn());
            // Besides a logon id and an existing logon, a currently selected data area is
            // required; without one the method returns.
            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnDataArea());

            if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
            {
                return result;
            }

            // Only sessionful sessions clean data-area temporaries and update the logon row.
            // Sessionless callers still get the op-log summary and pool clearing.
            if (bpContext.Session.IsSessionfull())
            {
                bcmc.CleanupDataAreaTemporaries();
                bcmc.LogOffDataArea();
            }

            // No statement in this method assigns bcmc.LogOnInfo; it is read after the checks
            // above have run against the same bcmc.
            bpContext.SetOpLogSummary("@DataArea", bcmc.LogOnInfo.DataArea);
            bpContext.ClearSessionPool(bcmc.LogOnInfo.DataArea);
            return result;
        }

        /// <summary>
        /// ログオンユーザーを認証する
        /// </summary>
        /// <param name="beCondition">条件</param>
        /// <returns>実行結果</returns>
        /// <exception cref="TORMETO.TraceUtil.BusinessException">
        /// <para>実行結果[ユーザー]不正。</para>
        /// </exception>
        /// <remarks>
        /// メソッドコード：BCSES350
        /// </remarks>
        /// <authority>なし</authority>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Check, Subject = "ログオンユーザー", ErrCode = "BCSES350900")]
        [TransactionTimeoutSupported(20, "BCCommonSession.CertifyLogOnUser", "BCSES350410", "一定時間内にログオンユーザーを認証できませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BICommonLogOnUserCertResult CertifyLogOnUser(BECommonLogOnSystemCondition beCondition)
        {
            // The result object is passed to bcmc and returned on every path.
            BICommonLogOnUserCertResult result = new BICommonLogOnUserCertResult();

            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            bcmc.Condition = beCondition;

            bcmc.MethodCode = MethodCode_CertifyLogOnUser;

            // Uses the same argument, license, user and integration-role checks as LogOnSystem,
            // but omits the built-in user, Windows, exclusivity, double-logon and CAL checks.
            bcmc.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            bcmc.Constraints.Add(new SessionExceptionConstraintArgs());
            bcmc.Constraints.Add(new SessionConstraintLicense());

            bcmc.Constraints.Add(new SessionConstraintExistUser());
            bcmc.Constraints.Add(new SessionConstraintAvailableUser());

            bcmc.Constraints.Add(new SessionConstraintIntegrationRole());

            // Same branch as in LogOnSystem: only an explicit true selects the passwordless
            // checks; any other value uses the password checks.
            if (true == beCondition.Passwordless)
            {
                // パスワードレス認証時
                bcmc.Constraints.Add(new SessionConstraintPasswordlessEnabled());
                bcmc.Constraints.Add(new SessionConstraintSystemUserPublicKey());
                bcmc.Constraints.Add(new SessionConstraintPasswordlessAuth());
            }
            else
            {
                bcmc.Constraints.Add(new SessionConstraintPassword());
                bcmc.Constraints.Add(new SessionConstraintPasswordEnabled());
                bcmc.Constraints.Add(new SessionConstraintOnetimePassword());
                bcmc.Constraints.Add(new SessionConstraintAuthenticatorApp());
            }

            // Unlike LogOnSystem, the license-availability check is added after the authentication
            // checks rather than before them.
            bcmc.Constraints.Add(new SessionConstraintLicenseAvailable());

            // A failed check with an error code ending in "301" or "302" calls LockoutIfTrialOver
            // before returning; other failures return directly.
            BusinessResult checkResult = bcmc.CheckConstraints();
            if (checkResult.Status == BusinessStatus.NotFound)
            {
                if (checkResult.ErrorCode.EndsWith("301") || checkResult.ErrorCode.EndsWith("302"))
                {
                    bcmc.LockoutIfTrialOver();
                }
                return result;
            }
            // No logon row is written here; certification ends with packaging the result.
            if (!bcmc.PackageCertifyLogOnUser())
            {
                return result;
            }

            // Here the return value is ignored, whereas LogOnSystem returns early when it is
            // false.
            bcmc.UpdateBackupCodeUsed();

            return result;
        }
        /// <summary>
        /// セッション情報を消去する
        /// </summary>
        /// <param name="logOnId">ログオンID</param>
        /// <remarks>
        /// メソッドコード：BCSES400
        /// </remarks>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "セッション情報の消去", ErrCode = "BCSES400900")]
        [TransactionTimeoutSupported(20, "BCCommonSession.Cleanup", "BCSES400411", "一定時間内にセッション情報を消去できませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BusinessResult Cleanup(Guid logOnId)
        {
            // The returned object is the one passed to bcmc; only CheckConstraints failures or the
            // cleanup steps touch it.
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            bcmc.MethodCode = MethodCode_Cleanup;

            // The logon id arrives as an argument rather than from the caller, so it is written
            // into the session's CallerId. The LogOnId constraint below then sees this id.
            CallerIdSettings callerId = new CallerIdSettings();
            callerId["LogOnId"] = logOnId.ToString();
            bpContext.Session.CallerId = callerId.ToString();

            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnId());

            // Without a valid logon id in the caller id, the method returns before any cleanup.
            if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
            {
                return result;
            }

            // If no logon row exists for this id, nothing is cleaned and the result is returned as
            // is.
            if (bcmc.RetrieveLogOnInfo())
            {
                // Data-area temporaries are cleaned only when IsSystemLoggedOn is false. System
                // temporaries and the logon profile are always cleaned before the row is removed.
                if (!bcmc.IsSystemLoggedOn())
                {
                    bcmc.CleanupDataAreaTemporaries();
                }
                bcmc.CleanupSystemTemporaries();

                // The logon-profile cleanup happens only in this path; LogOffSystem does not call
                // it.
                bcmc.CleanupLogOnProfile();

                bcmc.LogOffSystem();
            }
            return result;
        }
        /// <summary>
        /// 選択可能なデータ領域一覧を取得する
        /// </summary>
        /// <param name="beDataAreas">データ領域一覧</param>
        /// <param name="systemUserId">ユーザーID</param>
        /// <returns>データ領域一覧</returns>
        /// <remarks>
        /// メソッドコード：BCSES410
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Find, Subject = "選択可能なデータ領域", ErrCode = "BCSES410900")]
        List<BECommonDataArea> IBCCommonSessionInternal.FindAvailableDataAreas_Internal(string systemUserId, List<BECommonDataArea> beDataAreas)
        {
            // Created without a result object; the list returned by RetrieveAvailableAreas is
            // passed straight to the caller.
            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext();

            // OpenIfNot reuses a session already open in this call. No transaction is begun and no
            // "LogOnInfo" synchronization is done.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            bcmc.MethodCode = MethodCode_FindAvailableDataAreas_Internal;

            return bcmc.RetrieveAvailableAreas(systemUserId, beDataAreas);
        }

        /// <summary>
        /// すべてのデータ領域を取得する
        /// </summary>
        /// <param name="beCondition">条件</param>
        /// <returns>データ領域一覧</returns>
        /// <remarks>
        /// メソッドコード：BCSES420
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Find, Subject = "すべてのデータ領域", ErrCode = "BCSES420900")]
        internal List<BECommonLogOnInfo> FindAll_Internal(BECommonLogOnInfoCondition beCondition = null)
        {
            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext();

            // Reuses an open session if one exists; no transaction or synchronization.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            bcmc.MethodCode = MethodCode_FindAll_Internal;

            bcmc.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            // A failed public-system-info check yields an empty list, never null.
            if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
            {
                return new List<BECommonLogOnInfo>();
            }

            // A null condition, the default, is passed on to FindAll unchanged.
            return bcmc.FindAll(beCondition);
        }

        /// <summary>
        /// 最終アクセス日時を更新する
        /// </summary>
        /// <returns>実行結果</returns>
        /// <remarks>
        /// メソッドコード：BCSES430
        /// </remarks>
        [MethodException(ExceptionVerbType.Modify, Subject = "最終アクセス日時", ErrCode = "BCSES430900")]
        [TransactionTimeoutSupported(20, "BCCommonSession.Touch", "BCSES430412", "一定時間内に最終アクセス日時を更新できませんでした。", TransactionTimeoutConvertMode.BusinessError)]
        public virtual BusinessResult Touch()
        {
            // The returned object is the one passed to bcmc.
            BusinessResult result = new BusinessResult();
            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext(result);

            // DBサーバが利用不可能な場合、最終アクセス日時を更新しない
            if (DatabaseSession.Unavailable)
            {
                return result;
            }

            TransactionTimeoutSupportedAttribute transcationTimeout = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, transcationTimeout.Timeout);

            SyncronizeProcess("LogOnInfo");

            bcmc.MethodCode = MethodCode_Touch;

            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnId());

            if (bcmc.CheckConstraints().Status == BusinessStatus.NotFound)
            {
                return result;
            }

            // If the logon row is missing, nothing is extended and the result is returned as is.
            if (bcmc.RetrieveLogOnInfo())
            {
                // ログオン時間の延長
                bcmc.ExtendLogOnTimeout();
            }
            return result;
        }
        /// <summary>
        /// ログオンユーザーの存在を検査する
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <param name="userId">ユーザーID</param>
        /// <param name="allowLogOnUser">ログオン者を検査対象から除外</param>
        /// <returns>ログオンユーザーの存在</returns>
        /// <remarks>
        /// メソッドコード：BCSES700
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Find, Subject = "ログオンユーザーの存在", ErrCode = "BCSES700900")]
        bool IBCCommonSessionInternal.ExistsLoggedOnUser_Internal(string dataArea, string userId, bool allowLogOnUser)
        {
            // Internal lookup; it reuses an open session and checks no constraints.
            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext();

            OpenSystemSession(SessionBehavior.OpenIfNot);

            bcmc.MethodCode = MethodCode_ExistLoggedOnUser_Internal;

            // allowLogOnUser is passed through unchanged; its handling is left to
            // ExistsAreaLoggedOnUser.
            return bcmc.ExistsAreaLoggedOnUser(dataArea, userId, allowLogOnUser);
        }

        /// <summary>
        /// クライアント区分を取得する（内部用）
        /// </summary>
        /// <param name="logOnId">ログオンID</param>
        /// <returns>クライアント区分</returns>
        /// <remarks>
        /// メソッドコード：BCSES710
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Get, Subject = "クライアント区分", ErrCode = "BCSES710900")]
        internal LogOnClientType? GetClientType_Internal(Guid logOnId)
        {
            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext();

            // Reuses an open session. The nullable return type lets GetClientType report a missing
            // client type as null.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            bcmc.MethodCode = MethodCode_GetClientType_Internal;

            return bcmc.GetClientType(logOnId);
        }

        /// <summary>
        /// ログオンクッキーを消去する（内部用）
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <returns>ログオンしているか</returns>
        /// <remarks>
        /// メソッドコード：BCSES720
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Erase, Subject = "ログオンクッキー", ErrCode = "BCSES720900")]
        internal bool ClearLogOnCookie_Internal(string userId)
        {
            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext();

            // Reuses an open session; the boolean comes straight from ClearLogOnCookie.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            bcmc.MethodCode = MethodCode_ClearLogOnCookie_Internal;

            return bcmc.ClearLogOnCookie(userId);
        }

        /// <summary>
        /// ステートレスログオンセッションを検査する
        /// </summary>
        /// <returns>実行結果</returns>
        /// <exception cref="TORMETO.TraceUtil.BusinessException">
        /// <para>実行結果[アプリケーションの制限]不正。</para>
        /// <para>実行結果[管理クライアント多重ログオン防止]不正。</para>
        /// <para>実行結果[ライセンスアベイラビリティ]不正。</para>
        /// <para>実行結果[データ領域の不正]不正。</para>
        /// </exception>
        /// <remarks>
        /// メソッドコード：BCSES730
        /// </remarks>
        /// <authority>なし</authority>
        [MethodException(ExceptionVerbType.Check, Subject = "ステートレスログオンセッション", ErrCode = "BCSES730900")]
        public virtual BusinessResult CheckSessionlessConstraints()
        {
            // No transaction or synchronization: the checks run in whatever session OpenIfNot
            // leaves open.
            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonSessionMethodContext bcmc = new BCCommonSessionMethodContext();

            OpenSystemSession(SessionBehavior.OpenIfNot);

            // A synthetic condition is built from the current session: its application alias, with
            // the client type fixed to Main, so the admin-client exclusivity and license checks
            // evaluate as for a main client.
            bcmc.Condition = new BECommonLogOnSystemCondition();
            bcmc.Condition.AppAlias = bpContext.Session.AppAlias;
            bcmc.Condition.ClientType = LogOnClientType.Main;
            // The area already selected in the call context is checked for existence and
            // data-version consistency.
            bcmc.TargetDataArea = bpContext.LogOnDataArea;

            bcmc.MethodCode = MethodCode_CheckSessionlessConstraints;

            bcmc.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            bcmc.Constraints.Add(new SessionExceptionConstraintLogOnId());
            bcmc.Constraints.Add(new SessionExceptionConstraintDataAreaArgument());

            bcmc.Constraints.Add(new SessionConstraintAdminClientExclusive());

            bcmc.Constraints.Add(new SessionConstraintLicenseAvailable());
            bcmc.Constraints.Add(new SessionConstraintExistDataArea());
            bcmc.Constraints.Add(new SessionConstraintAreaDataVersionsInCompany());

            // The check result is returned directly; no other action follows a pass or a failure.
            return bcmc.CheckConstraints();
        }
    }
}
