/*
 * Holds the per-call state for logon and session operations, and runs the steps of logging on,
 * logging off and switching data areas. Each Retrieve method loads one item (system user, logon
 * record, public or system info, target data area, edition, version settings, cookies) into a
 * property and returns true at once when that property is already set, so a successful lookup is
 * not repeated within this context. The check, cookie and Package methods call these Retrieve
 * methods first, so callers can invoke them in any order. All database work goes through the
 * single DACommonSession created with the instance, and the BPContext taken at construction
 * supplies AppId, UnitId and the session whose CallerId, logon user and data area this class reads
 * and rewrites. Failures write ErrorCode as MethodCode plus a three-digit suffix into
 * BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 業務コンポーネント メソッドのコンテキスト情報を保持するクラスです。（Session 層）
    /// </summary>
    internal class BCCommonSessionMethodContext : BCMethodContext, IPublicSystemInfoFinder
    {
        /// <summary> @FW3 データベースコネクション情報を取得する為のコンテキスト情報の取得 </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// ＤＡ処理と関連するもの
        /// </summary>
        private DACommonSession m_DataAccess = DACommonFactory.Instance.CreateDACommonSession();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BCCommonSessionMethodContext()
            : base()
        {
        }

        /// <summary>
        /// @FW3
        /// BASEからのコンストラクタです。
        /// </summary>
        /// <param name="result"></param>
        public BCCommonSessionMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// ログオン情報を取得または設定します。
        /// </summary>
        public new BECommonLogOnSystemCondition Condition
        {
            // base.Condition must hold a BECommonLogOnSystemCondition or null; any other type
            // makes this cast throw InvalidCastException.
            get { return (BECommonLogOnSystemCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// @FW3
        /// ログオンデータ領域の文字列設定
        /// </summary>
        public string TargetDataArea { get; set; }

        /// <summary>
        /// 公開システム情報を取得します。
        /// </summary>
        public BECommonPublicSystemInfo PublicSystemInfo { get; private set; }

        /// <summary>
        /// システム情報を取得します。
        /// </summary>
        public BECommonSystemInfo SystemInfo { get; private set; }

        /// <summary>
        /// ログオン情報を取得します。
        /// </summary>
        public BECommonLogOnInfo LogOnInfo { get; private set; }

        /// <summary>
        /// @FW3
        /// ログオン初期化工程におけるクッキー情報
        /// </summary>
        public BECommonLogOnCookie LogOnInitCookie { get; private set; }

        /// <summary>
        /// @FW3
        /// ログオンクッキー情報
        /// </summary>
        public BECommonLogOnCookie LogOnCookie { get; private set; }

        /// <summary>
        /// システムユーザー情報を取得します。
        /// </summary>
        public BECommonSystemUser SystemUser { get; private set; }

        /// <summary>
        /// データ領域情報を取得します。
        /// </summary>
        public BECommonDataArea DataArea { get; private set; }

        /// <summary> エディション情報を取得します。 </summary>
        public BECommonEditionInfo EditionInfo { get; private set; }

        /// <summary>パスワードレス認証設定情報を取得します。</summary>
        public BECommonSystemUserPublicKey SystemUserPublicKey { get; private set; }

        /// <summary>パスワードレスワンタイムパスワードバックアップコード情報を取得します。</summary>
        public BECommonSystemUserBackupCode SystemUserBackupCode { get; private set; }

        /// <summary>
        /// バージョン情報を取得します。
        /// </summary>
        public VersionSettings VersionSettings { get; private set; }

        /// <summary>
        /// ログオン済みユーザー情報のキャッシュを取得または設定します。
        /// </summary>
        private List<BECommonLogOnInfo> LoggedOnUsers { get; set; }

        /// <summary>
        /// 接続対象のアプリケーション別名を取得します。
        /// </summary>
        public string AppAlias
        {
            get
            {
                // The logon record takes precedence over the request condition. For example,
                // Condition.AppAlias "A" with LogOnInfo.AppAlias "B" yields "B", and "A" is
                // returned only while LogOnInfo is still unloaded.
                string appAlias = null;
                if (Condition != null)
                {
                    appAlias = Condition.AppAlias;
                }
                // When LogOnInfo is loaded, its alias is returned even if it is null, replacing
                // any alias from Condition.
                if (LogOnInfo != null)
                {
                    appAlias = LogOnInfo.AppAlias;
                }
                return appAlias;
            }
        }

        /// <summary>
        /// 接続対象のシステムユーザーＩＤを取得します。
        /// </summary>
        public string SystemUserId
        {
            get
            {
                // Precedence is: the loaded system user, then a loaded logon record with a
                // non-empty UserId, then the request condition. Values become more authoritative
                // as later Retrieve calls fill in the state.
                if (SystemUser != null)
                {
                    return SystemUser.UserId;
                }
                else if (LogOnInfo != null && !string.IsNullOrEmpty(LogOnInfo.UserId))
                {
                    return LogOnInfo.UserId;
                }
                else if (Condition.AppCertify == ApplicationCertifyType.WindowsOrSystemIntegration)
                {
                    // For Windows or system-integration certification, the condition's user id is
                    // passed through BECommonSystemUser.ReplaceDomainIfLocalUser with a null
                    // second argument instead of being returned as typed.
                    return BECommonSystemUser.ReplaceDomainIfLocalUser(Condition.UserId, null);
                }
                else
                {
                    return Condition.UserId;
                }
            }
        }

        /// <summary>
        /// システムユーザー情報を取得します。
        /// </summary>
        /// <returns></returns>
        public bool RetrieveSystemUser()
        {
            // Cached result: once one lookup has filled SystemUser, the query below is not run
            // again in this context.
            if (SystemUser != null)
            {
                return true;
            }

            var condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.AppId = m_Context.AppId;
            // SystemUser is still null here, so SystemUserId resolves from LogOnInfo or Condition.
            condition.UserId = SystemUserId;
            // Loading the public system info also caches it for later readers such as
            // CalculateValidPasswordSpan and LockoutIfTrialOver. If it cannot be loaded,
            // CompatibleVersion keeps its default.
            if (RetrievePublicSystemInfo())
            {
                condition.CompatibleVersion = this.PublicSystemInfo.CommonDataVersion;
            }
            var workResult = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().Find_Internal(condition);
            if (workResult.Status == BusinessStatus.Success)
            {
                var target = workResult.Target;
                // Only an exact single match is accepted. Zero or several matches leave SystemUser
                // null, and because the status was Success no error code is written, yet the
                // method still returns false.
                if (target.Count == 1)
                {
                    this.SystemUser = target[0];
                }
            }
            else
            {
                // Only a failed query records the error, with suffix 320, keeping the inner result
                // for diagnosis.
                BusinessResult.ErrorCode = this.MethodCode + "320";
                BusinessResult.ErrorMessage = "ログオン対象のシステムユーザーの取得に失敗しました。";
                BusinessResult.InnerResult = workResult;
            }

            return this.SystemUser != null;
        }

        /// <summary>
        /// ログオン情報を取得します。
        /// </summary>
        /// <returns></returns>
        public bool RetrieveLogOnInfo()
        {
            // A LogOnInfo set earlier, for example by LogOnSystem, is reused without checking the
            // session.
            if (LogOnInfo != null)
            {
                return true;
            }

            //callerIdによるsessionの状況を取得する
            //sessionなしの場合は計算用のログオン情報を返す
            CallerIdSettings settings = CallerIdSettings.Parse(m_Context.Session.CallerId);

            // A sessionful caller has a logon id stored in its session. The logon record is read
            // by that id, and a missing row leaves LogOnInfo null so the method returns false.
            if (m_Context.Session.IsSessionfull(settings))
            {
                Guid logOnId = m_Context.Session.GetLogOnId(settings);
                LogOnInfo = m_DataAccess.SelectById(logOnId);
            }
            else
            {
                // Without a session, nothing is stored in the database. An in-memory record is
                // assembled from the BPContext session values, with LogOnId Guid.Empty, which
                // ExtendLogOnTimeout and GetClientType treat as having no stored logon.
                LogOnInfo = new BECommonLogOnInfo();
                LogOnInfo.LogOnId = Guid.Empty;
                LogOnInfo.AppId = m_Context.AppId;
                LogOnInfo.UnitId = m_Context.UnitId;
                LogOnInfo.UserId = m_Context.Session.LogOnUserId;
                LogOnInfo.DataArea = m_Context.Session.LogOnDataArea;
                LogOnInfo.ComputerName = m_Context.Session.ComputerName;
                // Sessionless records are always labelled WindowsShell, whatever client actually
                // made the call.
                LogOnInfo.ClientType = LogOnClientType.WindowsShell;
            }
            return LogOnInfo != null;
        }

        /// <summary>
        /// ログオン情報を取得します。（Web用）
        /// </summary>
        /// <returns></returns>
        public bool RetrieveLogOnInfoWeb()
        {
            if (LogOnInfo != null)
            {
                return true;
            }

            // LogOnCookie must already be loaded, normally by RetrieveLogOnCookie. A cookie whose
            // LogOnId is Guid.Empty is the initialization cookie written by PrepareCertInitCookie,
            // not one tied to a logon.
            if (LogOnCookie.LogOnId == Guid.Empty)
            {
                // The init cookie is kept in LogOnInitCookie, and a new, unsaved LogOnCookie is
                // built. AppId, WebAppClient and UserId are copied from the init cookie, and
                // WebAppUri and WebAppName come from the current request.
                LogOnInitCookie = LogOnCookie;
                LogOnCookie = new BECommonLogOnCookie();
                LogOnCookie.AppId = LogOnInitCookie.AppId;
                LogOnCookie.WebAppUri = Condition.WebAppUri;
                LogOnCookie.WebAppClient = LogOnInitCookie.WebAppClient;
                // An empty name is stored as null, the same rule CreateCertCookie applies.
                LogOnCookie.WebAppName = string.IsNullOrEmpty(Condition.WebAppName) ? null : Condition.WebAppName;
                LogOnCookie.UserId = LogOnInitCookie.UserId;

                // Returns false although the cookie state was rearranged: no logon record exists
                // yet for this caller.
                return false;
            }
            else
            {
                // A cookie bound to a logon resolves the stored logon record; a deleted record
                // makes this return false.
                LogOnInfo = m_DataAccess.SelectById(LogOnCookie.LogOnId);
            }
            return LogOnInfo != null;
        }

        /// <summary>
        /// ログオン対象のデータ領域を取得します。
        /// </summary>
        /// <returns></returns>
        public bool RetrieveTargetDataArea()
        {
            if (DataArea != null)
            {
                return true;
            }

            // Only an area with Regular status is accepted under the name in TargetDataArea. Clear
            // DataArea before changing TargetDataArea, as LogBackOnDataArea does, or the old area
            // stays cached.
            DataArea = new BCCommonDataArea().GetByName_Internal(
                TargetDataArea, DataAreaStatus.Regular, false
                );

            return DataArea != null;
        }

        /// <summary>
        /// データベースの存在を確認し、ログオン可能な領域可否を設定する
        /// </summary>
        /// <param name="systemUserId"></param>
        /// <param name="beDataAreas"></param>
        /// <returns></returns>
        public List<BECommonDataArea> RetrieveAvailableAreas(
            string systemUserId,
            List<BECommonDataArea> beDataAreas)
        {
            List<string> existsDatabases = null;
            // If the database list cannot be read, existsDatabases stays null and the existence
            // filter below is skipped rather than rejecting every area.
            var existsDatabasesWorkResult = new BCDatabaseManager().GetAllDatabases_Internal();
            if (existsDatabasesWorkResult.Status == BusinessStatus.Success)
            {
                existsDatabases = existsDatabasesWorkResult.Target;
            }

            List<string> areaNames = beDataAreas.ConvertAll(
                beDataArea => { return beDataArea.Name; });

            if (existsDatabases != null)
            {
                // Keeps only names that exactly match an existing database. For example, areas A,
                // B and C with databases A and C leave A and C.
                areaNames = areaNames.FindAll(areaName =>
                {
                    return existsDatabases.Any(db => db == areaName);
                });
            }

            // The data access layer narrows the names to those this user may enter. The result
            // keeps the caller's entity objects in their original order, so availables {C} from
            // input [A, B, C] returns [C].
            List<string> availables = m_DataAccess.SelectAvailables(systemUserId, areaNames);
            return beDataAreas.FindAll((BECommonDataArea beDataArea) =>
            {
                return availables.Contains(beDataArea.Name);
            });
        }

        /// <summary>
        /// 公開システム情報を取得します。
        /// </summary>
        /// <returns></returns>
        public bool RetrievePublicSystemInfo()
        {
            if (PublicSystemInfo != null)
            {
                return true;
            }

            // The alias is taken from AppAlias at the first call only. Later alias changes do not
            // refresh the cached info, and a failure here is not recorded in BusinessResult.
            var workResult = BCCommonFactory.Instance.CreateBCCommonSystem().GetPublicSystemInfo(this.AppAlias);
            if (workResult.Status == BusinessStatus.Success)
            {
                PublicSystemInfo = workResult.Target;
            }

            return PublicSystemInfo != null;
        }

        /// <summary>
        /// システム情報を取得します。
        /// </summary>
        /// <returns></returns>
        public bool RetrieveSystemInfo()
        {
            if (SystemInfo != null)
            {
                return true;
            }

            // Unlike RetrievePublicSystemInfo, a failure here is reported in BusinessResult with
            // suffix 321. Nothing is cached on failure, so the next call queries again.
            var workResult = new BCCommonSystem().GetSystemInfo();
            if (workResult.Status == BusinessStatus.Success)
            {
                SystemInfo = workResult.Target;
                return true;
            }
            else
            {
                BusinessResult.ErrorCode = this.MethodCode + "321";
                BusinessResult.ErrorMessage = "ログオン対象のアプリケーションに対するシステム情報の取得に失敗しました。";
                BusinessResult.InnerResult = workResult;
                return false;
            }
        }

        /// <summary>
        /// エディション情報を取得します。
        /// </summary>
        /// <returns></returns>
        public bool RetrieveEditionInfo()
        {
            if (EditionInfo != null)
            {
                return true;
            }

            // The second argument is passed as true. A null result is not cached, so the next call
            // repeats the lookup.
            EditionInfo = new BCCommonSystem().GetEditionInfo_Internal(this.AppAlias, true);

            return EditionInfo != null;
        }

        /// <summary>
        /// バージョン情報を取得します。
        /// </summary>
        /// <returns></returns>
        public bool ReadVersionSettings()
        {
            if (VersionSettings != null)
            {
                return true;
            }

            // The property is null here, so Exists and FromFile bind to the static members of the
            // VersionSettings type. When no settings file exists, the property stays null and the
            // method returns false.
            if (VersionSettings.Exists())
            {
                VersionSettings = VersionSettings.FromFile();
            }

            return VersionSettings != null;
        }

        /// <summary>
        /// 全てのアプリケーションでログオン済みのユーザー情報を取得します。
        /// </summary>
        /// <returns></returns>
        private bool RetrieveLoggedOnUsers()
        {
            if (LoggedOnUsers != null)
            {
                return true;
            }

            // The null data-area argument applies no area filter for this AppId. The list is
            // cached, so later checks in this context work on the same snapshot and do not see
            // logons added after it was read.
            LoggedOnUsers = m_DataAccess.Select(m_Context.AppId, null);
            return LoggedOnUsers != null;
        }

        /// <summary>
        /// 対話ログオンが存在するか検査します。
        /// </summary>
        /// <returns></returns>
        public bool IsLoggedOnInteractive()
        {
            // SystemUser must be loaded because the cached list is matched against
            // SystemUser.UserId.
            if (!RetrieveSystemUser())
            {
                return false;
            }

            int interactiveCount = 0;
            if (RetrieveLoggedOnUsers())
            {
                // Counts interactive entries for this user in the cached snapshot. For example,
                // [u1 interactive, u1 non-interactive, u2 interactive] gives 1 for u1.
                interactiveCount = LoggedOnUsers.Where(
                    beLoggedOn => SystemUser.UserId == beLoggedOn.UserId)
                    .Where(beLoggedOn => beLoggedOn.IsInteractive)
                    .Count();
            }
            else
            {
                // Used when the snapshot could not be loaded: the count is asked from the database
                // directly, by SystemUserId.
                interactiveCount = m_DataAccess.SelectCountInteractive(m_Context.AppId, SystemUserId);
            }

            return interactiveCount != 0;
        }

        /// <summary>
        /// システムにログオンしているか検査します。
        /// </summary>
        /// <returns></returns>
        public bool IsSystemLoggedOn()
        {
            // No logon record means not logged on, rather than an error.
            if (!RetrieveLogOnInfo())
            {
                return false;
            }

            return LogOnInfo.IsSystemLoggedOn;
        }

        /// <summary>
        /// 適用ライセンスに対するログオン数を取得します。
        /// </summary>
        /// <returns></returns>
        public int GetLicensedLogOnCount()
        {
            // int.MaxValue is returned when the logged-on list is unavailable.
            int licensedLogOnCount = int.MaxValue;

            // Tuple equality is by value, so Union yields distinct (UserId, ComputerName) pairs,
            // including the caller's own pair. For example, [(u1, PC1), (u1, PC1), (u2, PC2)] with
            // current (u1, PC1) counts 2, and with current (u3, PC3) counts 3.
            if (RetrieveLoggedOnUsers())
            {
                // オートログオンは単一対話として扱う
                var additional
                    = new Tuple<string, string>(SystemUserId, this.Condition.ComputerName);

                // 重複を排除
                licensedLogOnCount =
                    LoggedOnUsers.Select(x => new Tuple<string, string>(x.UserId, x.ComputerName))
                        .Union(new Tuple<string, string>[] { additional }).Count();
            }

            return licensedLogOnCount;
        }

        /// <summary>
        /// 指定したクライアント種別のログオンが存在するか検査します。
        /// </summary>
        /// <returns></returns>
        public bool ExistsByClientType(params LogOnClientType[] clientTypes)
        {
            // Returns false when the snapshot cannot be loaded, and also when called with no
            // client types, because Any on an empty array is false.
            if (!RetrieveLoggedOnUsers())
            {
                return false;
            }

            return LoggedOnUsers.Exists(beLoggedOn => clientTypes.Any(x => x == beLoggedOn.ClientType));
        }

        /// <summary>
        /// 対話ログオン情報を取得してＢＲに設定します。
        /// </summary>
        public void SetConflictedToResult()
        {
            BECommonLogOnInfo beLogOnInfo = null;
            if (RetrieveLoggedOnUsers())
            {
                // Reads SystemUser.UserId, so SystemUser must already be loaded before this is
                // called. Takes the first interactive logon of that user in the snapshot, or null
                // when there is none.
                beLogOnInfo = LoggedOnUsers.Where(
                    beLoggedOn => SystemUser.UserId == beLoggedOn.UserId)
                    .Where(beLoggedOn => beLoggedOn.IsInteractive)
                    .FirstOrDefault();
            }
            else
            {
                // Fallback when the snapshot is unavailable: the conflicting interactive logon is
                // queried directly by SystemUserId.
                beLogOnInfo = m_DataAccess.SelectByUserIdInteractive(
                    m_Context.AppId, SystemUserId);
            }
            // The conflict is reported only when BusinessResult is a BICommonLogOnSystemResult;
            // for any other result type it is silently dropped.
            var brLogOnSystem = this.BusinessResult as BICommonLogOnSystemResult;
            if (brLogOnSystem != null)
            {
                brLogOnSystem.ConflictedLogOnInfo = beLogOnInfo;
            }
        }

        /// <summary>
        /// 対象システムユーザーがデータ領域にアクセス可能かを検査します。
        /// </summary>
        /// <returns></returns>
        public bool IsAvailableDataArea()
        {
            // Both the user and the target area must resolve. Either failure denies access without
            // writing an error code.
            if (!RetrieveSystemUser()
                || !RetrieveTargetDataArea())
            {
                return false;
            }

            // The SystemAdmin level grants access to every area only while system-wide admin
            // authority is Available. Otherwise the user is checked like any other user.
            bool isSystemAdmin = SystemUser.AppUserLevel == SystemUserLevel.SystemAdmin;
            if (isSystemAdmin)
            {
                isSystemAdmin = BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetSystemAdminAuthority_Internal()
                    == SystemAdminAuthority.Available;
            }

            if (!isSystemAdmin)
            {
                // Access then depends on an area-user record for this area and user. A missing
                // record denies access, and an existing record must have status Available.
                var beAreaUser = BCCommonFactory.Instance.CreateBCCommonAreaUserInternal()
                    .GetByUserId_Internal(DataArea.Name, SystemUser.UserId);
                if (beAreaUser == null)
                {
                    return false;
                }

                return beAreaUser.Status == AreaUserStatus.Available;
            }

            return true;
        }

        /// <summary>
        /// ログオンユーザー情報の一覧を取得する
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        public List<BECommonLogOnInfo> FindAll(BECommonLogOnInfoCondition beCondition)
        {
            // When the logon record or system user cannot be loaded, no branch runs and the method
            // returns an empty list.
            List<BECommonLogOnInfo> logOnInfos = null;
            bool otherVisibleForNormalUser = false;

            // ユーザーカレント領域が一般領域で、且つ領域管理者でない場合、
            // ユーザーカレント領域のオートログオンレコードのみ検索する。
            if (RetrieveLogOnInfo() && RetrieveSystemUser())
            {
                bool isSystemAdmin = SystemUser.AppUserLevel == SystemUserLevel.SystemAdmin;
                if (isSystemAdmin)
                {
                    isSystemAdmin = BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetSystemAdminAuthority_Internal()
                        == SystemAdminAuthority.Available;
                }
                if (isSystemAdmin)
                {
                    // An effective system admin sees every logon for the application, with no area
                    // filter.
                    logOnInfos = m_DataAccess.Select(m_Context.AppId, null);
                }
                else if (!LogOnInfo.IsSystemLoggedOn)
                {
                    BECommonAreaUser beAreaUser = GetLogOnAreaUser();
                    logOnInfos = m_DataAccess.Select(m_Context.AppId, LogOnInfo.DataArea);
                    // Users who are neither system nor area admins either keep the whole area list
                    // with other users' records masked below, when the condition asks for
                    // OtherVisibleForNormalUser, or see only their own records.
                    if (beAreaUser == null || !beAreaUser.IsAreaAdmin)
                    {
                        if (beCondition?.OtherVisibleForNormalUser == true)
                        {
                            otherVisibleForNormalUser = true;
                        }
                        else
                        {
                            logOnInfos = logOnInfos.Where(
                                    beLogOnInfo => beLogOnInfo.UserId == LogOnInfo.UserId)
                                .ToList();
                        }
                    }
                }
            }

            // Callers always receive a list, never null.
            if (logOnInfos == null)
            {
                logOnInfos = new List<BECommonLogOnInfo>();
            }
            if (0 < logOnInfos.Count)
            {
                // System users are attached before masking, so ClearSecureValues runs on entries
                // that already carry their SystemUser.
                SetLogOnSystemUsers(logOnInfos, beCondition);
                if (otherVisibleForNormalUser)
                {
                    // For normal users given the OtherVisibleForNormalUser view, every record
                    // except their own has its secure values cleared in place.
                    foreach (var beLogOnInfo
                        in logOnInfos.Where(x => x.UserId != LogOnInfo.UserId))
                    {
                        beLogOnInfo.ClearSecureValues();
                    }
                }
            }

            return logOnInfos;
        }

        /// <summary>
        /// Attaches a system user to each logon record only when the condition sets WithSystemUser.
        /// Users come only from the condition's SystemUsersCache, and nothing is loaded from the
        /// database. A user id with no match, or every record when the cache is null, gets a
        /// placeholder with this AppId and Name "(不明)". The first cached user with a matching id
        /// wins. A null list throws, even when no attaching is requested.
        /// </summary>
        private void SetLogOnSystemUsers(
            List<BECommonLogOnInfo> beLogOnInfos, BECommonLogOnInfoCondition beCondition)
        {
            if (beLogOnInfos == null)
            {
                throw new ArgumentNullException("beLogOnInfos");
            }
            if (beCondition == null || !beCondition.WithSystemUser)
            {
                return;
            }

            List<BECommonSystemUser> cachedSystemUsers
                = beCondition.SystemUsersCache ?? new List<BECommonSystemUser>();

            foreach (var beLogOnInfo in beLogOnInfos)
            {
                string beLogOnInfoUserId = beLogOnInfo.UserId;
                BECommonSystemUser beSystemUser = cachedSystemUsers.FirstOrDefault(
                    x => x.UserId == beLogOnInfoUserId);
                if (beSystemUser == null)
                {
                    beSystemUser = new BECommonSystemUser(m_Context.AppId);
                    beSystemUser.Name = "(不明)";
                }

                beLogOnInfo.SystemUser = beSystemUser;
            }
        }

        /// <summary>
        /// 指定した領域に対して、ログオンユーザーが存在するかを取得する
        /// </summary>
        public bool ExistsAreaLoggedOnUser(string dataArea, string userId, bool allowLogOnUser)
        {
            // All logons for the application in the given area are read, then optionally narrowed.
            List<BECommonLogOnInfo> beLogOnInfos = m_DataAccess.Select(m_Context.AppId, dataArea);

            // A null or empty userId means logons by any user are counted.
            if (!string.IsNullOrEmpty(userId))
            {
                beLogOnInfos = beLogOnInfos.Where(beLogOn => beLogOn.UserId == userId).ToList();
            }

            // With allowLogOnUser, the caller's own logons are ignored, and every record of that
            // user id is removed, including those from other clients. For example, logons [u1, u2]
            // with caller u1 return true, while [u1] alone returns false.
            if (allowLogOnUser && RetrieveLogOnInfo())
            {
                string logOnUserId = LogOnInfo.UserId;

                string backupLogOnUserId;
                // A built-in logon user with a stored backup logon id is compared by the backup id
                // instead, so the backed-up user's own records are excluded.
                if (BECommonSystemUser.IsBuiltinUserId(logOnUserId)
                    && !string.IsNullOrEmpty(backupLogOnUserId = m_Context.BackupLogOnUserId))
                {
                    // データ領域の変更をシミュレートしている場合、
                    // ログオンユーザーの退避ユーザーＩＤもチェックする。
                    logOnUserId = backupLogOnUserId;
                }

                beLogOnInfos = beLogOnInfos.Where(beLogOn => beLogOn.UserId != logOnUserId).ToList();
            }

            return 0 < beLogOnInfos.Count;
        }

        /// <summary> CallerId から ログオンＩＤ情報を解決して、クライアントタイプを取得する </summary>
        public LogOnClientType? GetClientType(Guid logOnId)
        {
            // Guid.Empty means "use the caller's own logon": its id is read from the session. A
            // sessionless caller has no stored logon, so null is returned.
            if (logOnId == Guid.Empty)
            {
                var settings = CallerIdSettings.Parse(m_Context.Session.CallerId);
                if (!m_Context.Session.IsSessionfull(settings))
                {
                    return null;
                }

                logOnId = m_Context.Session.GetLogOnId(settings);
            }

            // A logon id with no stored record also gives null, so null covers both cases.
            var beSyncLogOnInfo = m_DataAccess.SelectById(logOnId);
            if (beSyncLogOnInfo == null)
            {
                // ログオン情報の取得に失敗
                return null;
            }

            return beSyncLogOnInfo.ClientType;
        }

        /// <summary>
        /// ログオン用クッキーをデータベースから取得します。
        /// </summary>
        /// <returns></returns>
        public bool RetrieveLogOnCookie()
        {
            if (LogOnCookie != null)
            {
                return true;
            }

            // The cookie is found by AppId and the certification cookie value from the request. An
            // unknown or expired value yields null and false.
            LogOnCookie = m_DataAccess.SelectCookie(m_Context.AppId, Condition.CertCookie);
            return LogOnCookie != null;
        }

        /// <summary>
        /// 指定ユーザーＩＤのログオン用クッキーを削除します。
        /// </summary>
        /// <param name="userId">ユーザーＩＤ</param>
        /// <returns></returns>
        public bool ClearLogOnCookie(string userId)
        {
            // Always returns true, however many cookies were deleted, including none.
            m_DataAccess.DeleteSystemUserCookie(m_Context.AppId, userId);
            return true;
        }

        /// <summary>
        /// 有効期限切れのログオン用クッキーをクリアします。
        /// </summary>
        public void CleanupExpiryCookie()
        {
            // Cookies expiring before the current local time are removed. ExpiryTime is set from
            // DateTime.Now in the cookie methods below, so both sides use local time.
            this.m_DataAccess.DeleteExpiryCookie(this.m_Context.AppId, DateTime.Now);
        }

        /// <summary>
        /// ログオン情報を再取得する為、検索条件に復帰させます。
        /// </summary>
        public void SetupRefreshCondition()
        {
            // 検索条件を復元
            Condition.UserId = LogOnCookie.UserId;
        }

        /// <summary>
        /// システムにログオンします。
        /// </summary>
        /// <returns></returns>
        public bool LogOnSystem()
        {
            // Always builds a new logon record, replacing any cached one. A new logon starts in
            // the system area; LogOnDataArea moves it to a data area afterwards.
            LogOnInfo = new BECommonLogOnInfo();
            LogOnInfo.UnitId = m_Context.UnitId;
            LogOnInfo.AppId = m_Context.AppId;
            LogOnInfo.AppAlias = this.Condition.AppAlias;
            LogOnInfo.UserId = SystemUserId;
            LogOnInfo.UserIdBranch = Guid.Empty;
            LogOnInfo.DataArea = m_Context.SystemAreaName;
            LogOnInfo.ComputerName = this.Condition.ComputerName;
            LogOnInfo.ClientType = this.Condition.ClientType;

            int insertCount = 0;
            // A sessionful logon is stored. Interactive logons keep UserIdBranch as Guid.Empty,
            // while each non-interactive logon gets its own new GUID.
            if (!this.Condition.Sessionless)
            {
                if (!this.Condition.IsInteractive)
                {
                    // 非対話のログオンは、ブランチユーザーＩＤを設定する。
                    LogOnInfo.UserIdBranch = Guid.NewGuid();
                }

                // Success requires exactly one inserted row.
                insertCount = m_DataAccess.Insert(LogOnInfo);
            }
            else
            {
                // A sessionless logon is not stored. LogOnId Guid.Empty keeps ExtendLogOnTimeout
                // from touching the database, and the count is forced to 1 so the method reports
                // success.
                LogOnInfo.LogOnId = Guid.Empty;
                LogOnInfo.UpdateTime = DateTime.Now;

                insertCount = 1;
            }

            // The BPContext session is updated in both paths, even if the insert count is not 1.
            SetupBPContextSession();

            return insertCount == 1;
        }

        /// <summary>
        /// BPContext セッションディクショナリにログオン情報を設定する
        /// </summary>
        public void SetupBPContextSession()
        {
            // BPContext に ユーザーＩＤとデータ領域を設定する。
            this.m_Context.Session.SetLogOnInfo(
                LogOnInfo.UserId,
                LogOnInfo.DataArea
                );
            // アーキテクチャ：アプリケーション別名を設定する
            this.m_Context.Session.AppAlias = LogOnInfo.AppAlias;
            // ST1Plus MultipleLogon：ログオン中のコンピュータ名
            this.m_Context.Session.ComputerName = LogOnInfo.ComputerName;

            // The existing CallerId is parsed, and only non-empty ProgramId and ProgramName values
            // overwrite their keys. Other keys, and keys whose new value is empty, keep their
            // prior values before the settings are serialized back.
            CallerIdSettings settings = CallerIdSettings.Parse(m_Context.Session.CallerId);

            // プログラムＩＤ,名称を設定する
            if (!string.IsNullOrEmpty(this.Condition.ProgramId))
            {
                settings["ProgramId"] = this.Condition.ProgramId;
            }
            if (!string.IsNullOrEmpty(this.Condition.ProgramName))
            {
                settings["AdhocProgramName"] = this.Condition.ProgramName;
            }

            // CallerIdを更新する
            m_Context.Session.CallerId = settings.ToString();
        }

        /// <summary>
        /// ログオンタイムアウトを延長します。
        /// </summary>
        public void ExtendLogOnTimeout()
        {
            // LogOnInfo must be loaded. Guid.Empty identifies sessionless or in-memory logons,
            // which have no stored row to touch.
            Guid gLogOnId = LogOnInfo.LogOnId;
            if (gLogOnId != Guid.Empty)
            {
                // ログオン中ユーザー情報の最終確認日時を更新する。
                m_DataAccess.UpdateLastAccessTime(gLogOnId);
            }
        }

        /// <summary>
        /// ログオン処理文脈で用いる初期化クッキー情報を準備します。
        /// </summary>
        /// <returns></returns>
        public bool PrepareCertInitCookie()
        {
            // System info is needed for the cookie lifetime, and the system user is needed for the
            // user id.
            if (!RetrieveSystemInfo()
                || !RetrieveSystemUser())
            {
                return false;
            }

            // ログオン初期化専用のＷｅｂアプリケーションＵＲＩと
            // 要求Ｗｅｂアプリケーションクライアント種別を用いて「初期化クッキー」を再取得、
            // 出来なかった場合は新たに作成する。
            string webAppUri = "*" + this.SystemUserId;
            string webAppClient = Condition.WebAppClient;
            BECommonLogOnCookie beLogOnCookie
                = m_DataAccess.SelectCookie(m_Context.AppId, webAppUri, webAppClient);
            // A missing init cookie is created with a fresh random CertCookie and LogOnId
            // Guid.Empty. That empty id is what RetrieveLogOnInfoWeb uses to recognize an init
            // cookie.
            if (beLogOnCookie == null)
            {
                beLogOnCookie = new BECommonLogOnCookie();
                beLogOnCookie.AppId = m_Context.AppId;
                beLogOnCookie.WebAppUri = webAppUri;
                beLogOnCookie.WebAppClient = webAppClient;
                beLogOnCookie.WebAppName = null;
                beLogOnCookie.CertCookie = Guid.NewGuid().ToString();
                beLogOnCookie.UserId = this.SystemUserId;
                beLogOnCookie.LogOnId = Guid.Empty;
                // Expiry is now plus CertCookieExpiry days; a setting of 30 expires the cookie 30
                // days from this call.
                beLogOnCookie.ExpiryTime = DateTime.Now.AddDays(SystemInfo.CertCookieExpiry);

                m_DataAccess.InsertCookie(beLogOnCookie);
            }
            else
            {
                // An existing init cookie keeps its CertCookie value and only has its expiry
                // pushed forward.
                beLogOnCookie.ExpiryTime = DateTime.Now.AddDays(SystemInfo.CertCookieExpiry);
                m_DataAccess.UpdateCookie(beLogOnCookie);
            }
            this.LogOnInitCookie = beLogOnCookie;

            return true;
        }

        /// <summary>
        /// ログオン用クッキーを作成します。
        /// </summary>
        /// <returns></returns>
        public bool CreateCertCookie()
        {
            if (!RetrieveSystemInfo()
                || !RetrieveSystemUser())
            {
                return false;
            }

            string webAppUri = Condition.WebAppUri;
            string webAppClient = Condition.WebAppClient;
            string webAppName = Condition.WebAppName;
            // Both URI and client type are required. Without either, no cookie is written and
            // false is returned without an error code.
            if (string.IsNullOrEmpty(webAppUri)
                || string.IsNullOrEmpty(webAppClient))
            {
                return false;
            }
            if (string.IsNullOrEmpty(webAppName))
            {
                webAppName = null;
            }

            // Existing cookies for this AppId, URI and client are deleted before the insert.
            m_DataAccess.DeleteWebAppCookie(m_Context.AppId, webAppUri, webAppClient);

            BECommonLogOnCookie beLogOnCookie = new BECommonLogOnCookie();
            beLogOnCookie.AppId = m_Context.AppId;
            beLogOnCookie.WebAppUri = webAppUri;
            beLogOnCookie.WebAppClient = webAppClient;
            beLogOnCookie.WebAppName = webAppName;
            // Each call issues a new random cookie value and binds it to the current logon through
            // LogOnId, so LogOnInfo must already be loaded.
            beLogOnCookie.CertCookie = Guid.NewGuid().ToString();
            beLogOnCookie.UserId = this.SystemUserId;
            beLogOnCookie.LogOnId = LogOnInfo.LogOnId;
            beLogOnCookie.ExpiryTime = DateTime.Now.AddDays(SystemInfo.CertCookieExpiry);

            m_DataAccess.InsertCookie(beLogOnCookie);
            LogOnCookie = beLogOnCookie;

            return true;
        }

        /// <summary>
        /// ログオン用クッキーを更新します。
        /// </summary>
        /// <returns></returns>
        public bool RefreshCertCookie()
        {
            // LogOnCookie and LogOnInfo must already be loaded. URI and client are read before the
            // system-info check so the right rows are deleted.
            string webAppUri = LogOnCookie.WebAppUri;
            string webAppClient = LogOnCookie.WebAppClient;
            if (!RetrieveSystemInfo())
            {
                return false;
            }

            // The same object is reinserted with a new cookie value, logon id and expiry.
            // WebAppName and UserId are carried over unchanged.
            m_DataAccess.DeleteWebAppCookie(m_Context.AppId, webAppUri, webAppClient);
            LogOnCookie.CertCookie = Guid.NewGuid().ToString();
            LogOnCookie.LogOnId = LogOnInfo.LogOnId;
            LogOnCookie.ExpiryTime = DateTime.Now.AddDays(SystemInfo.CertCookieExpiry);

            m_DataAccess.InsertCookie(LogOnCookie);
            return true;
        }

        /// <summary>
        /// ログオンシステム処理の結果をパッケージします。
        /// </summary>
        /// <returns></returns>
        public bool PackageLogOnSystem()
        {
            // The logon record and cookies are copied before the checks below, so they reach the
            // result even when the method returns false.
            BICommonLogOnSystemResult brLogOnSystem
                = this.BusinessResult as BICommonLogOnSystemResult;
            brLogOnSystem.LogOnInfo = LogOnInfo;
            brLogOnSystem.LogOnInitCookie = LogOnInitCookie;
            brLogOnSystem.LogOnCookie = LogOnCookie;

            if (!RetrieveSystemInfo()
                || !RetrieveSystemUser())
            {
                return false;
            }
            // Clones are stripped so that the cached SystemInfo and SystemUser keep their licenses
            // and password for later steps in this context.
            BECommonSystemInfo beSystemInfo = (BECommonSystemInfo)SystemInfo.Clone();
            BECommonSystemUser beSystemUser = (BECommonSystemUser)SystemUser.Clone();
            // Licenses are kept only for users at SystemAdmin level, whether or not admin
            // authority is Available.
            if (beSystemUser.AppUserLevel != SystemUserLevel.SystemAdmin)
            {
                beSystemInfo.ClearLicenses();
            }
            beSystemUser.ClearPassword();

            brLogOnSystem.SystemInfo = beSystemInfo;
            brLogOnSystem.LogOnInfo.SystemUser = beSystemUser;

            // Password ageing applies only to built-in certification. The valid span is reported
            // only when a new password is required, and is Zero otherwise.
            if (Condition.AppCertify == ApplicationCertifyType.Builtin)
            {
                bool newPasswordRequired;
                TimeSpan validPeriod = CalculateValidPasswordSpan(out newPasswordRequired);
                brLogOnSystem.NewPasswordRequired = newPasswordRequired;
                brLogOnSystem.ValidPasswordSpan = newPasswordRequired ? validPeriod : TimeSpan.Zero;
            }

            // DataAreaExist counts areas of any status, while the offered list keeps only Regular
            // areas.
            var allDataAreas = new BCCommonDataArea().GetAll_Internal();
            brLogOnSystem.DataAreaExist = 0 < allDataAreas.Count;
            List<BECommonDataArea> dataAreas
                = allDataAreas.FindAll(beDataArea => { return beDataArea.Status == DataAreaStatus.Regular; });
            // An admin with admin authority Unavailable is treated like a normal user, and the
            // list is narrowed to areas that exist as databases and that this user may enter.
            if (beSystemUser.AppUserLevel != SystemUserLevel.SystemAdmin
                || beSystemInfo.SystemAdminAuthority == SystemAdminAuthority.Unavailable)
            {
                dataAreas = RetrieveAvailableAreas(beSystemUser.UserId, dataAreas);
            }
            brLogOnSystem.AvailableDataAreas = dataAreas;

            // A failure to load add-ins is ignored: SystemAddins stays unset and the method still
            // returns true.
            var workResult = new BCCommonSystem().GetAddinInfos();
            if (workResult.Status == BusinessStatus.Success)
            {
                brLogOnSystem.SystemAddins = workResult.Target;
            }

            return true;
        }

        /// <summary>
        /// ログオンリフレッシュ処理の結果をパッケージします。
        /// </summary>
        /// <returns></returns>
        public bool PackageLogOnRefresh(bool reLogOn)
        {
            // Copies the cached logon record and cookies into the result without loading anything
            // new, so they must already be loaded.
            BICommonLogOnSystemResult brLogOnSystem =
                this.BusinessResult as BICommonLogOnSystemResult;
            brLogOnSystem.LogOnInitCookie = LogOnInitCookie;
            brLogOnSystem.LogOnCookie = LogOnCookie;
            brLogOnSystem.LogOnInfo = LogOnInfo;
            return true;
        }

        /// <summary>
        /// ログオンユーザー認証の結果をパッケージします。
        /// </summary>
        /// <returns></returns>
        public bool PackageCertifyLogOnUser()
        {
            // The session is switched to this user and the system area before the result type or
            // system info is checked, so it stays switched even if a later step returns false.
            if (!RetrieveSystemUser())
            {
                return false;
            }

            // BPContext に ユーザーＩＤと管理領域を設定する。
            this.m_Context.Session.SetLogOnInfo(SystemUserId, m_Context.SystemAreaName);
            this.m_Context.Session.AppAlias = this.Condition.AppAlias;
            this.m_Context.Session.ComputerName = this.Condition.ComputerName;

            BICommonLogOnUserCertResult brLogOnUserCert
                = this.BusinessResult as BICommonLogOnUserCertResult;

            if (!RetrieveSystemInfo())
            {
                return false;
            }
            // Works on clones for the same reason as PackageLogOnSystem: the cached entities must
            // keep their licenses and password.
            BECommonSystemInfo beSystemInfo = (BECommonSystemInfo)SystemInfo.Clone();
            BECommonSystemUser beSystemUser = (BECommonSystemUser)SystemUser.Clone();
            // システム管理者を除くシステムユーザー情報はライセンス情報を含めない。
            if (beSystemUser.AppUserLevel != SystemUserLevel.SystemAdmin)
            {
                beSystemInfo.ClearLicenses();
            }
            // システムユーザーのパスワードはパッケージしない。
            beSystemUser.ClearPassword();
            brLogOnUserCert.SystemInfo = beSystemInfo;
            brLogOnUserCert.SystemUser = beSystemUser;

            // Password ageing is reported under the same rule as PackageLogOnSystem: only for
            // built-in certification, and only when a new password is required.
            if (Condition.AppCertify == ApplicationCertifyType.Builtin)
            {
                bool newPasswordRequired;
                TimeSpan validPeriod = CalculateValidPasswordSpan(out newPasswordRequired);
                brLogOnUserCert.NewPasswordRequired = newPasswordRequired;
                brLogOnUserCert.ValidPasswordSpan = newPasswordRequired ? validPeriod : TimeSpan.Zero;
            }

            return true;
        }

        /// <summary>
        /// ログオフシステム処理です。
        /// </summary>
        public void LogOffSystem()
        {
            // LogOnInfo must be loaded. A sessionless logon passes Guid.Empty here.
            m_DataAccess.Delete(LogOnInfo.LogOnId);
        }

        /// <summary>
        /// データ領域にログオンします。
        /// </summary>
        /// <returns></returns>
        public bool LogOnDataArea()
        {
            // The area is resolved by TargetDataArea and its canonical Name is applied to the
            // logon.
            if (!RetrieveTargetDataArea())
            {
                return false;
            }

            return ChangeDataArea(DataArea.Name);
        }

        /// <summary>
        /// @FW3 即時のソフトウェアアップデート用
        /// ローカルデータベースのバージョンを
        /// サーバからの情報と比較を行い、異なる場合は
        /// 確認を行わず削除する
        /// </summary>
        public bool ClearLocalDbsIfMissmatch()
        {
            // Local databases are checked only when the cache behavior is not KeepAlive. With
            // KeepAlive the method returns true without touching them.
            var localDatabase = new LocalDatabase();
            if (localDatabase.CacheBehavior != LocalCacheBehavior.KeepAlive)
            {
                // バージョン情報の取得は失敗でも無視する。単にクリアしない。
                ReadVersionSettings();

                // ローカルデータベースの検査を実施する
                var beAreas = new BCCommonDataArea().GetAll_Internal();
                // Each registered data area is checked against the local database of the same
                // name.
                foreach (var beArea in beAreas)
                {
                    bool hasDb;
                    Guid localDbId = localDatabase.GetLocalDbId(
                        beArea.Name, out hasDb
                        );
                    // ローカルデータベースが存在しない場合は無視する
                    if (!hasDb)
                    {
                        // A missing local database needs no clearing.
                        continue;
                    }

                    //データ領域が一致している場合かつ「エリアデータの更新状況」ファイルが存在
                    //しそのデータ領域のバージョンとの比較結果が一致している場合はクリアしない
                    if (localDbId == beArea.LocalDbId
                        && VersionSettings.Compare(VersionSettings?.AreaDataVersion, beArea.DataVersion) == 0)
                    {
                        // ローカルデータベースを削除せずにスキップする
                        continue;
                    }

                    // ローカルデータベースの削除を行う
                    if (!localDatabase.DropDatabase(beArea.Name))
                    {
                        string errorMessage = string.Format(
                            "データ領域 '{0}' に対するローカルデータベースのクリアに失敗しました。",
                            beArea.Name
                            );

                        BusinessResult.ErrorCode = this.MethodCode + "325";
                        BusinessResult.ErrorMessage = errorMessage;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// データ領域へのログオン処理の結果をパッケージします。
        /// </summary>
        /// <returns></returns>
        public bool PackageLogOnDataArea()
        {
            // BusinessResult is expected to be a BICommonLogOnDataAreaResult.
            var brLogOnDataArea = this.BusinessResult as BICommonLogOnDataAreaResult;

            BECommonAreaUser beAreaUser = GetLogOnAreaUser();
            // A missing area user fails with suffix 322 and no inner result.
            if (beAreaUser == null)
            {
                BusinessResult.ErrorCode = this.MethodCode + "322";
                BusinessResult.ErrorMessage = "ログオンしたデータ領域に対する領域ユーザー情報の取得に失敗しました。";
                return false;
            }

            BECommonProgramLevel beLaunchPerms = null;
            // Area admins get no launch-permission list (null). Other users get their program
            // level restricted to "launch" permissions, plus permissions derived for programs that
            // refer to them.
            if (!beAreaUser.IsAreaAdmin)
            {
                var launch = new BCCommonProgramLevel().Get(beAreaUser.ProgramLevel, false);
                if (launch.Status == BusinessStatus.Fail)
                {
                    this.BusinessResult.ErrorCode = this.MethodCode + "323";
                    this.BusinessResult.ErrorMessage = "ログオンしたデータ領域に対する処理レベル（起動権限）情報の取得に失敗しました。";
                    this.BusinessResult.InnerResult = launch;
                    return false;
                }

                // 起動権限に対象となる処理が含まれているかどうかをチェックするため、
                // 処理レベル情報には起動権限情報を含めて返す。
                beLaunchPerms = launch.Target;
                // RemoveAll edits the loaded program-level entity in place; it is not a copy.
                beLaunchPerms.Perms.RemoveAll(bePerm => bePerm.PermType != "launch");

                // 起動権限に対し、参照元権限を追加
                var referPerms = this.CreateReferSourcePerms(beLaunchPerms);
                // Referring-program permissions are appended only after filtering, so they survive
                // even if their PermType differs from "launch".
                if (0 < referPerms.Count)
                {
                    beLaunchPerms.Perms.AddRange(referPerms);
                }
            }

            brLogOnDataArea.AreaUser = beAreaUser;
            brLogOnDataArea.AreaUserLaunchPerms = beLaunchPerms;

            // アドイン情報を取得して設定します。
            var addinDataArea = new BCCommonDataArea().FindAddins(TargetDataArea);
            if (addinDataArea.Status == BusinessStatus.Success)
            {
                brLogOnDataArea.Addins = addinDataArea.Target;
            }
            else
            {
                BusinessResult.ErrorCode = this.MethodCode + "325";
                BusinessResult.ErrorMessage = "ログオンしたデータ領域に対するアドイン情報の取得に失敗しました。";
                this.BusinessResult.InnerResult = addinDataArea;
                return false;
            }

            return true;
        }

        /// <summary>
        /// ログオン用の領域ユーザー情報を取得します。
        /// </summary>
        /// <returns></returns>
        private BECommonAreaUser GetLogOnAreaUser()
        {
            // For built-in logon user ids, the area user is built from the system user with
            // FromBuiltinUser instead of being read. It is null if the system user cannot be
            // loaded.
            if (BECommonSystemUser.IsBuiltinUserId(m_Context.LogOnUserId))
            {
                BECommonAreaUser beAreaUser = null;
                if (RetrieveSystemUser())
                {
                    beAreaUser = BECommonAreaUser.FromBuiltinUser(SystemUser);
                }
                return beAreaUser;
            }
            return BCCommonFactory.Instance.CreateBCCommonAreaUser().GetLogOnUser_Internal();
        }

        /// <summary>
        /// 参照元の権限リスト
        /// </summary>
        /// <param name="beLaunchPerms">起動権限リスト</param>
        /// <returns>参照元の権限リスト</returns>
        private List<BECommonProgramLevelPerm> CreateReferSourcePerms(BECommonProgramLevel beLaunchPerms)
        {
            // For each launch permission whose program schema is ReferredBy, one copy of that
            // permission is made for every schema whose ReferenceProgramId names that program. For
            // example, a launch permission on P1, referenced by P2 and P3, yields two permissions
            // for P2 and P3 with P1's Level, PermType and PermValue. The copies go into a separate
            // list, so beLaunchPerms.Perms is not modified during the loop.
            List<BECommonProgramPermSchema> beSchemas = ProgramPermSchemaDictionary.GetAllProgramPermSchemas();
            List<BECommonProgramLevelPerm> beReferPerms = new List<BECommonProgramLevelPerm>();

            // 起動権限リストを分析して、参照元権限を取得する
            foreach (BECommonProgramLevelPerm bePerm in beLaunchPerms.Perms)
            {
                // 参照元情報を持つ権限かを判定する
                string programId = bePerm.ProgramId;
                BECommonProgramPermSchema currentSchema = ProgramPermSchemaDictionary.FindProgramPermSchema(programId);
                if (currentSchema != null && currentSchema.ReferredBy)
                {
                    // 参照元多対１のケースに対応するため、ＦｉｎｄＡｌｌする。
                    foreach (BECommonProgramPermSchema s
                        in beSchemas.FindAll(schema => schema.ReferenceProgramId == programId))
                    {
                        BECommonProgramLevelPerm bePd = new BECommonProgramLevelPerm()
                        {
                            Level = bePerm.Level,
                            ProgramId = s.ProgramId,
                            PermType = bePerm.PermType,
                            PermValue = bePerm.PermValue
                        };
                        beReferPerms.Add(bePd);
                    }
                }
            }

            return beReferPerms;
        }

        /// <summary>
        /// データ領域からのリトライロールバックを行います。（戻す）
        /// </summary>
        public bool LogBackOnDataArea(string previousDataArea)
        {
            bool succeeded = false;

            // Runs in its own system session and transaction, independent of any session the
            // caller holds.
            m_Context.OpenSystemSession();
            try
            {
                m_Context.BeginTransaction();

                // Returning to the system area is a log-off from the data area; any other name is
                // logged on again by name.
                if (BECommonDataArea.IsSystemAreaName(previousDataArea))
                {
                    succeeded = this.LogOffDataArea();
                }
                else
                {
                    this.TargetDataArea = previousDataArea;
                    // DataArea is cleared so RetrieveTargetDataArea resolves the new
                    // TargetDataArea instead of returning the cached area.
                    this.DataArea = null;
                    succeeded = this.LogOnDataArea();
                }

                // The transaction is committed even when succeeded is false. An exception skips
                // the commit, but the finally block still closes the session.
                m_Context.CommitTransaction();
            }
            finally
            {
                m_Context.CloseSession();
            }

            // Pools are cleared after the session is closed, and this step is skipped when an
            // exception propagates.
            DatabaseFactory.ClearAllPools();

            return succeeded;
        }

        /// <summary>
        /// データ領域からのログオフします。
        /// </summary>
        /// <returns></returns>
        public bool LogOffDataArea()
        {
            return ChangeDataArea(this.m_Context.SystemAreaName);
        }

        /// <summary>
        /// ログオン中のデータ領域を変更します。
        /// </summary>
        private bool ChangeDataArea(string dataArea)
        {
            if (!RetrieveLogOnInfo())
            {
                return false;
            }

            bool ret = false;
            // The in-memory logon record is changed first. A sessionful logon must then update
            // exactly one stored row, while a sessionless one always succeeds.
            LogOnInfo.DataArea = dataArea;
            if (this.m_Context.Session.IsSessionfull())
            {
                ret = (this.m_DataAccess.UpdateDataArea(LogOnInfo.LogOnId, LogOnInfo.DataArea) == 1);
            }
            else
            {
                ret = true;
            }

            // AreaSetting セッションディクショナリをクリアする
            m_Context.Session.ClearSessionCache();

            return ret;
        }

        /// <summary>
        /// パスワードの有効期間を計算します。
        /// </summary>
        /// <returns></returns>
        public TimeSpan CalculateValidPasswordSpan(out bool newPasswordRequired)
        {
            var validPasswordSpan = TimeSpan.Zero;
            newPasswordRequired = false;
            // Only built-in certification users have password ageing; the result is Zero and false
            // otherwise. PublicSystemInfo is read directly, so it must already be loaded.
            // RetrieveSystemUser loads it during its own lookup.
            if (RetrieveSystemUser()
                && SystemUser.AppCertify == ApplicationCertifyType.Builtin)
            {
                short validDays = PublicSystemInfo.PasswordAvailableDays;

                validPasswordSpan = BCCommonSystemUserMethodContext.CalculateValidPasswordSpan(
                    SystemUser, validDays, out newPasswordRequired
                    );
            }

            return validPasswordSpan;
        }

        /// <summary>
        /// ログイン試行回数が規定値を超えたかを判定し、超えている場合はログオンを拒否します。
        /// </summary>
        /// <returns></returns>
        public bool LockoutIfTrialOver()
        {
            // PublicSystemInfo must already be loaded. A LockoutCount of zero or less turns
            // lockout off.
            int trialCount = Condition.TrialCount;
            int lockoutCount = PublicSystemInfo.LockoutCount;
            if (lockoutCount <= 0)
            {
                return true;
            }

            // Lockout triggers when attempts reach the limit. With LockoutCount 5, a TrialCount of
            // 5 locks the user out and 4 passes. The user is disabled only if already loaded, and
            // a lockout constraint error is set in either case.
            if (lockoutCount <= trialCount)
            {
                // システムユーザーを無効化し、ログオンを拒否する。
                if (SystemUser != null)
                {
                    BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().Disable_Internal(SystemUser);
                }
                SetConstraintError(new SessionConstraintLockoutError());
                return false;
            }

            return true;
        }

        /// <summary>
        /// システム処理に関連するテンポラリをクリーンアップします。
        /// </summary>
        public bool CleanupSystemTemporaries()
        {
            // LogOnInfo must be loaded. The user id is captured before the snapshot is read.
            string sUserId = LogOnInfo.UserId;
            if (RetrieveLoggedOnUsers())
            {
                // More than one entry for this user means another client is still logged on, so
                // cleanup is skipped. For example, 2 entries skip cleanup and 1 runs it. When the
                // snapshot is unavailable, cleanup always runs.
                var clocks = LoggedOnUsers.Where(x => x.UserId == sUserId).Count();
                if (1 < clocks)
                {
                    // 他のクライアントにログオンが残っている
                    return true;
                }
            }

            // Exclusive processes and records held by this user are released, then the optional
            // application plugin gets its own cleanup hook.
            new BCExclusiveProcess().Cleanup_Internal(sUserId, null, false);
            BCCommonFactory.Instance.CreateBCExclusiveRecordInternal().Cleanup_Internal(sUserId, null);

            IBCAppCleanupPlugin dlPlugin = DACommonSession.CreateBCAppCleanup();
            if (dlPlugin != null)
            {
                dlPlugin.OnCleanupSystemTemporaries();
            }

            return true;
        }

        /// <summary>
        /// データ領域処理に関連するテンポラリをクリーンアップします。
        /// </summary>
        public void CleanupDataAreaTemporaries()
        {
            string userId = LogOnInfo.UserId;
            string dataArea = LogOnInfo.DataArea;
            if (RetrieveLoggedOnUsers())
            {
                // Same rule as CleanupSystemTemporaries, but only entries for this user in this
                // data area are counted.
                var clocks = LoggedOnUsers.Where(x => x.UserId == userId && x.DataArea == dataArea).Count();
                if (1 < clocks)
                {
                    // 他のクライアントにログオンが残っている
                    return;
                }
            }

            // A master session is opened and switched to the data area's database. Returning early
            // from inside the try still closes the session in the finally block.
            m_Context.OpenMasterSession();
            try
            {
                if (!m_Context.UnsafeChangeDatabase(dataArea, true))
                {
                    // データ領域へ切り替えできない場合は処理しない
                    return;
                }

                // The exclusive-record cleanup and the plugin hook run in one transaction and are
                // committed or rolled back together.
                m_Context.BeginTransaction();

                BCCommonFactory.Instance.CreateBCExclusiveRecordInternal().Cleanup_Internal(userId, null);

                IBCAppCleanupPlugin dlPlugin = DACommonSession.CreateBCAppCleanup();
                if (dlPlugin != null)
                {
                    dlPlugin.OnCleanupDataAreaTemporaries(userId, dataArea);
                }

                m_Context.CommitTransaction();
            }
            catch (TormetoException pex)
            {
                m_Context.RollbackTransaction();

                bool isDbException = false;
                for (Exception ex = pex; ex != null; ex = ex.InnerException)
                {
                    if (ex is System.Data.Common.DbException)
                    {
                        isDbException = true;
                        break;
                    }
                }

                if (!isDbException)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                // Any other exception is rolled back and rethrown unchanged.
                m_Context.RollbackTransaction();

                throw;
            }
            finally
            {
                m_Context.CloseSession();
            }
        }

        /// <summary>
        /// ログオンユーザープロファイルに含まれる一時的なデータをクリーンアップします。
        /// </summary>
        public void CleanupLogOnProfile()
        {
            // Only interactive logons with a logon user in the context have their profile touched.
            if (!LogOnInfo.IsInteractive)
            {
                return;
            }

            if (String.IsNullOrEmpty(m_Context.LogOnUserId))
            {
                return;
            }

            String userId = LogOnInfo.UserId;
            BCCommonUserProfile beUserProfiles = new BCCommonUserProfile();
            BECommonUserProfileCondition beCondition = new BECommonUserProfileCondition();
            beCondition.UserId = userId;
            // The profile is looked up with DataArea "*" and key "UserProfile". Anything other
            // than exactly one match leaves the profile alone.
            beCondition.DataArea = "*";
            beCondition.ProfileKey = "UserProfile";
            BusinessEntityResult<List<BECommonUserProfile>> ret = beUserProfiles.Find(beCondition);
            if (ret.Status == BusinessStatus.Success)
            {
                List<BECommonUserProfile> items = ret.Target;
                if (items != null && items.Count == 1)
                {
                    BECommonUserProfile item = items[0];

                    string workProfileDir = null;
                    string tempProfilePath = null;
                    try
                    {
                        workProfileDir = Tool.GetWorkDirectory(userId.Replace('\\', '_'), true);
                        tempProfilePath = Path.Combine(workProfileDir, "UserProfile.config");
                        // The stored profile is written to a temporary file, its
                        // ApplicationManager LastLogOnDataArea entry is removed, and the file is
                        // saved. The profile is then read back into the entity and saved, so the
                        // next logon has no remembered area.
                        if (item.WriteProfile(tempProfilePath))
                        {
                            using (var profSetting = new ProfileSettings(tempProfilePath))
                            {
                                profSetting.Sections["ApplicationManager"]
                                    .Entries["LastLogOnDataArea"]
                                    .Remove();
                                profSetting.Save();
                            }

                            item.ReadProfile(tempProfilePath);
                            beUserProfiles.Save(item);
                        }
                    }
                    catch
                    {
                        // Any failure abandons the profile update silently; the work folder is
                        // still removed in the finally block.
                        return;
                    }
                    finally
                    {
                        // Cleanup errors are ignored, so a locked folder cannot turn the log-off
                        // into a failure.
                        if (workProfileDir != null)
                        {
                            try
                            {
                                if (Directory.Exists(workProfileDir))
                                {
                                    Tool.DeleteDirectory(workProfileDir, true);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// システムログを記録する
        /// </summary>
        /// <param name="logLevel">システムログレベル</param>
        /// <param name="logType">システムログ種別</param>
        /// <param name="summary">システムログ摘要</param>
        public void EntrySystemLog(OperationLogLevel logLevel, OperationLogType logType,
                                    string summary)
        {
            // システムセッションを開く
            m_Context.OpenSystemSession();
            // The session opened just above is always closed in the finally block, whether or not
            // the log write succeeds.
            try
            {
                // ユーザーＩＤ設定
                m_Context.Session.SetLogOnInfo(this.Condition.UserId, null);
                // A new CallerIdSettings is built instead of parsing the existing one, so only
                // these three keys describe the caller. The user id comes from the request
                // condition, with a null data area.
                CallerIdSettings settings = new CallerIdSettings();
                // プログラムＩＤ，プログラム名，コンピュータ名
                settings["ProgramId"] = Condition.ProgramId;
                settings["AdhocProgramName"] = Condition.ProgramName;
                settings["ComputerName"] = Condition.ComputerName;
                m_Context.Session.CallerId = settings.ToString();

                BEOperationLog beOperationLog = new BEOperationLog();
                beOperationLog.Level = logLevel;
                beOperationLog.Type = logType;
                beOperationLog.Summary = summary;

                new BCOperationLog().EntryForSystem(beOperationLog);
            }
            finally
            {
                m_Context.CloseSession();
            }
        }

        /// <summary> パスワードレス認証設定情報を取得します。 </summary>
        /// <returns> 成功で true。取得できないときは false </returns>
        public bool RetrieveSystemUserPublicKey()
        {
            if (SystemUserPublicKey != null) { return true; }

            // The key must match the user id, the current SID and the current computer id, all
            // three together.
            var condition = new BECommonSystemUserPublicKeyCondition();
            condition.SystemUserId.SetEqual(SystemUserId);
            condition.Sid.SetEqual(Tool.GetSid());
            condition.ComputerId.SetEqual(Tool.GetComputerId());

            var workResult = BCCommonFactory.Instance.CreateBCCommonSystemUserPublicKeyInternal().Find_Internal(condition);
            if (workResult.Status == BusinessStatus.Success)
            {
                // When several keys match, the first is used. No match returns false without an
                // error code; a failed query uses suffix 326.
                this.SystemUserPublicKey = workResult.Target.FirstOrDefault();
            }
            else
            {
                BusinessResult.ErrorCode = this.MethodCode + "326";
                BusinessResult.ErrorMessage = "ログオン対象システムユーザーのパスワードレス認証設定の取得に失敗しました。";
                BusinessResult.InnerResult = workResult;
            }

            return this.SystemUserPublicKey != null;
        }

        /// <summary> パスワードレスワンタイムパスワードバックアップコード情報を取得します。 </summary>
        /// <returns> 成功で true。取得できないときは false </returns>
        public bool RetrieveSystemUserBackupCode()
        {
            if (this.SystemUserBackupCode != null) { return true; }

            // The backup code is searched by the one-time password from the request.
            var beCondition = new BECommonSystemUserBackupCodeCondition();
            beCondition.SystemUserId = this.SystemUserId;
            beCondition.Code = Condition.OnetimePassword;

            var workResult = BCCommonFactory.Instance.CreateBCCommonSystemUserBackupCode().Find(beCondition);
            // Only a single exact match is accepted. Neither a failure nor an ambiguous match
            // records an error.
            if (workResult.Status == BusinessStatus.Success && workResult.Target.Count == 1)
            {
                this.SystemUserBackupCode = workResult.Target.FirstOrDefault();
            }
            return this.SystemUserBackupCode != null;
        }

        /// <summary> 利用済みへの変更を行います。 </summary>
        /// <returns> 成功で true。例外発生時など可能性が無きにしもあらずにつき、<c>SystemUserBackupCode</c>に依存しないこと。 </returns>
        public bool UpdateBackupCodeUsed()
        {
            // A missing or already-used code needs no update and reports true.
            if (this.SystemUserBackupCode?.Used ?? true)
            {
                return true;
            }

            // プログラムＩＤを指定する
            {
                // CallerId is rewritten from the request so the update is attributed to the logon
                // program and computer. Null or empty condition values are written as they are.
                var settings = CallerIdSettings.Parse(this.m_Context.Session.CallerId);
                settings["ProgramId"] = this.Condition.ProgramId;
                settings["AdhocProgramName"] = this.Condition.ProgramName;
                settings["ComputerName"] = this.Condition.ComputerName;
                this.m_Context.Session.CallerId = settings.ToString();
            }

            // The flag is set on the cached entity before Modify, so it stays true in memory even
            // if the update fails.
            this.SystemUserBackupCode.Used = true;

            var workResult = BCCommonFactory.Instance.CreateBCCommonSystemUserBackupCode().Modify(this.SystemUserBackupCode);

            if (workResult.Status == BusinessStatus.Fail)
            {
                this.BusinessResult.ErrorCode = this.MethodCode + "328";
                this.BusinessResult.ErrorMessage = "ログオン対象システムユーザーのワンタイムパスワードバックアップコードの更新に失敗しました。";
                this.BusinessResult.InnerResult = workResult;
            }

            // Only Success counts. A Fail status also records suffix 328 with the inner result.
            return workResult.Status == BusinessStatus.Success;
        }
    }
}
