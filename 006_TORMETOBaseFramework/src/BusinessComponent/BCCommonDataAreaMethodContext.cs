/*
 * Manages data-area records and the databases behind them. It numbers new area names, creates
 * databases and runs catalog scripts on them, converts them to newer data versions, regroups them
 * into company chains, takes area-wide exclusive locks and erases them. An instance is a per-call
 * context. Its Retrieve and Read methods load the target row, the chained companies, the logged-on
 * user and the version settings once, then cache them in properties so later steps reuse what
 * earlier steps fetched. Failures write an error code (MethodCode plus a three-digit suffix) and a
 * message into the shared BusinessResult and return false. Script work runs inside
 * DataAreaTransactionScope, which commits only when its delegate reports success.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.Serialization;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent {
    #region BCCommonDataAreaMethodContext

    /// <summary>
    /// 共通データ領域関連のメソッド実行用コンテキストです。
    /// </summary>
	internal class BCCommonDataAreaMethodContext : BCMethodContext, ILogOnUserFinder {

        #region Constants

        /// <summary>
        /// データ領域の採番の数値部分の文字数です。
        /// </summary>
        private const int SeqNumberLength = 4;

        /// <summary>
        /// データ領域の状態を「更新中」にする際の説明です。
        /// </summary>
        private const string ConvertingDescription = "更新中";

        /// <summary>
        /// データ領域の状態を「利用不可」にする際の説明です。
        /// </summary>
        private const string NotAvailableDescription = "利用不可";

        /// <summary>
        /// データ領域の採番の上限です。
        /// </summary>
        private static readonly int MaxDataAreaCount = (int)Math.Pow(10, SeqNumberLength) - 1;

        #endregion

        #region fields

        /// <summary>
        /// Contextのメンバ変数です。
        /// </summary>
		private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// DataAccessのメンバ変数です。
        /// </summary>
		private DACommonDataArea m_DataAccess = DACommonFactory.Instance.CreateDACommonDataArea();

        /// <summary>
        /// ターゲット系統のデータ領域名のメンバ変数です。
        /// </summary>
        /// <remarks>
        /// <para><b>초기값:</b></para>
        /// <list_type type="bullet">
        /// <item>null(空文字列)</item>
        /// </list_type>
        /// </remarks>
        private string m_TargetName;

        #endregion

        #region Constructors

        /// <summary>
        /// コンストラクト
        /// </summary>
        public BCCommonDataAreaMethodContext() {
        }

        /// <summary>
        /// コンストラクト
        /// </summary>
        /// <param name="result"></param>
        public BCCommonDataAreaMethodContext(BusinessResult result)
            : base(result) {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Targetのメンバ変数です。
        /// </summary>
        public new BECommonDataArea Target {
            // Narrows the base Target to the data-area entity. An explicit cast like this throws
            // InvalidCastException when the base holds a non-null object of another type.
            get { return (BECommonDataArea)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// Sourceのメンバ変数です。
        /// </summary>
        public new BECommonDataArea Source {
            // Source holds the row as loaded by RetrieveTargetDataArea or built by
            // RecreateByDatabase. Modify copies its system-managed fields onto Target before
            // saving.
            get { return (BECommonDataArea)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// Conditionのメンバ変数です。
        /// </summary>
        public new BECommonDataAreaCondition Condition {
            // Used unchanged as the filter in Find.
            get { return (BECommonDataAreaCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// SetupInfoのメンバ変数です。
        /// </summary>
        public BECommonDataAreaSetup SetupInfo {
            // CreateCreatingInfo, GenerateAreaName, CreateDataArea, ExecuteScript and
            // CreateAreaUsers read SetupInfo.DataArea without a null check, so it must be assigned
            // before any of them runs.
            get;
            set;
        }

        /// <summary>
        /// AddinInfoのメンバ変数です。
        /// </summary>
        public BECommonDataAreaAddin AddinInfo {
            // Supplies the row that CreateDataAreaAddinWithRecovery inserts. Its DataAreaName is
            // the third fallback for TargetName.
            get;
            set;
        }

        /// <summary>
        /// VersionSettingsのメンバ変数です。
        /// </summary>
        private VersionSettings VersionSettings {
            // Loaded lazily by ReadVersionSettings and kept for the life of the context. Inside
            // this class the name VersionSettings also resolves to the type, which is how the
            // static Exists, FromFile and Compare calls are reached.
            get;
            set;
        }

        /// <summary>
        /// BackupSettingsのメンバ変数です。
        /// </summary>
        public BackupSettings BackupSettings {
            // VerifyRecoveryTarget reads its 'compchainid' value and ValidateBackupDataVersion
            // reads its 'dataversion' value. When it is null, both methods return false.
            get;
            set;
        }

        /// <summary>
        /// ターゲットのデータ領域名です。
        /// </summary>
        public string TargetName {
            // Resolves in a fixed priority: Target's name, then the area being set up, then the
            // add-in's data area, and only then the value stored by the setter. Setting TargetName
            // therefore has no visible effect while Target, SetupInfo or AddinInfo is non-null.
            get {
                if (this.Target != null) {
                    return this.Target.Name;
                } else if (this.SetupInfo != null) {
                    return this.SetupInfo.DataArea.Name;
                } else if (this.AddinInfo != null) {
                    return this.AddinInfo.DataAreaName;
                } else {
                    return m_TargetName;
                }
            }
            set { m_TargetName = value; }
        }

        /// <summary>
        /// 会社構成内呼び出し制限の対象となるデータ領域名を指定します。
        /// </summary>
        public string TriggerDataArea {
            // Consulted only when IsEDoc is true. It narrows the chain query in
            // RetrieveTargetChainedCompanies and is the single area passed to the status updates
            // in LockForCompany and UnlockForCompany.
            get;
            set;
        }

        /// <summary>
        /// ターゲット系統の会社構成IDのメンバ変数です。
        /// </summary>
        public Guid TargetCompanyChainId {
            // Must be set before the first RetrieveTargetChainedCompanies call. The fetched list
            // is cached, so changing this id afterwards does not trigger a new query.
            get;
            set;
        }

        /// <summary>
        /// Holds every area of the target chain in any status, as returned by the data access. It
        /// stays null until RetrieveTargetChainedCompanies runs.
        /// </summary>
        public List<BECommonDataArea> ChainedCompanies {
            get;
            private set;
        }

        /// <summary>
        /// The Valid subset of ChainedCompanies, taken at retrieval time. Later status changes such
        /// as those made by LockForCompany do not refresh it. It stays null when the chain query
        /// returns null.
        /// </summary>
        public List<BECommonDataArea> ChainedHealthyCompanies {
            get;
            private set;
        }

        /// <summary>
        /// ログオンユーザー情報のメンバ変数です。
        /// </summary>
        public BECommonSystemUser LogOnUser {
            // Cached by RetrieveLogOnUser. The private setter keeps other code from replacing it.
            get;
            private set;
        }

        /// <summary>
        /// SystemInfoのメンバ変数です。
        /// </summary>
        private BECommonSystemInfo SystemInfo {
            // Filled in step 1 of CreateDataArea. CreateAreaUsers reads SystemAdminAuthority from
            // it, so CreateDataArea must run first in the same context.
            get;
            set;
        }

        /// <summary>
        /// システムに登録されているアドインのメンバ変数です。
        /// </summary>
        private List<BECommonAddinInfo> SystemAddinInfos {
            // Cached by RetrieveSystemAddinInfos and filtered by FindValidAddinWithData.
            get;
            set;
        }

        /// <summary>
        /// インストールされているアドインのメンバ変数です。
        /// </summary>
        private List<AddinProgramInfo> InstalledAddins {
            // Cached by RetrieveInstalledAddins. It is the fallback source of an add-in's expected
            // data version when no deploy item exists.
            get;
            set;
        }

        /// <summary>
        /// AddinDeploySettingsのメンバ変数です。
        /// </summary>
        private AddinDeploySettings AddinDeploySettings {
            // Cached by LoadAddinDeploySettings. FindValidAddinWithData consults it before the
            // installed add-ins.
            get;
            set;
        }

        /// <summary>
        /// UPDLOCKにより占有された行を読み飛ばすか否かを指定します。
        /// </summary>
        public bool WithoutUpdlock {
            // Defaults to false, so RetrieveTargetDataArea asks for an update lock unless a caller
            // opts out.
            get;
            set;
        }

        /// <summary>
        /// eDOCアプリケーションかどうかを示します。
        /// </summary>
        private bool IsEDoc {
            get {
                // Any application id beginning with "edoc", in any letter case, switches on the
                // trigger-area narrowing used by the chain methods.
                return m_Context.AppId.StartsWith("edoc", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// ログオンユーザーが他のPCで取得した領域排他ロック情報のメンバ変数です。
        /// </summary>
        private List<BEExclusiveProcess> AreaExclusiveLockByLogOnUser {
            // Filled by RetrieveAreaExclusiveLockByLogOnUser. VerifyRecoveryTarget matches its ids
            // against each area's CompanyInt5.
            get;
            set;
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// データ領域に対するデータバージョン情報のファイルが存在するか否かを調べます。
        /// </summary>
        /// <returns></returns>
		public bool ReadVersionSettings() {
            // Returns at once when the settings are already cached, so the file is read at most
            // once per context.
            if (this.VersionSettings != null) {
                return true;
            }
            // When the settings file does not exist, the property stays null and the method
            // returns false. CreateCreatingInfo, VerifyDataVersions and VerifyRecoveryTarget
            // ignore that result and then read AreaDataVersion, so they rely on the file being
            // present.
            if (VersionSettings.Exists()) {
                this.VersionSettings = VersionSettings.FromFile();
            }
			return this.VersionSettings != null;
		}

        /// <summary>
        /// ターゲットのデータ領域情報を取得します。
        /// </summary>
        /// <returns>ターゲットのデータ領域情報。</returns>
		public bool RetrieveTargetDataArea() {
            // A Source already set by an earlier call or by RecreateByDatabase skips the query.
            // The row is therefore read, and locked, only once per context.
            if (this.Source != null) {
                return true;
            }
			// The third argument of SelectOne asks for an update lock. It is true unless
			// WithoutUpdlock was set.
			bool updLock = !this.WithoutUpdlock;
			// The name is looked up only within the context's UnitId. An area registered under
			// another unit is not found, and the method returns false.
			this.Source = m_DataAccess.SelectOne(m_Context.UnitId, this.TargetName, updLock);
            return this.Source != null;
        }

        /// <summary>
        /// ターゲットの会社構成に所属している会社を取得します。
        /// </summary>
        /// <returns>ターゲットの会社構成に所属している会社。</returns>
        public bool RetrieveTargetChainedCompanies() {
            // Cached after the first successful call. Later changes to TargetCompanyChainId or
            // TriggerDataArea are not picked up.
            if (this.ChainedCompanies != null) {
                return true;
            }

            // 会社構成IDに所属している全データ領域を取得します。
            BECommonDataAreaCondition condition = new BECommonDataAreaCondition();
            condition.CompanyChainId = this.TargetCompanyChainId;
			// For eDOC applications with a trigger area, the query also matches that name.
			// ChainedCompanies then holds only rows of the chain that carry the trigger area's
			// name.
			if (this.IsEDoc && !string.IsNullOrEmpty(this.TriggerDataArea)) {
				condition.Name = this.TriggerDataArea;
			}
            this.ChainedCompanies = m_DataAccess.Select(m_Context.UnitId, condition, true);

            // 正常なステータスのデータ領域のみを対象とします。
            if (this.ChainedCompanies != null) {
                // Keeps only Valid rows. For example, a chain with one Valid, one Converting and
                // one Erasing area yields a healthy list of one.
                this.ChainedHealthyCompanies = this.ChainedCompanies.FindAll(
                    delegate(BECommonDataArea x) { return x.Status == DataAreaStatus.Valid; }
                );
            }

            // Success depends only on the full list being non-null, even when it is empty.
            return this.ChainedCompanies != null;
        }

		/// <summary>
		/// ログオンユーザーの情報を取得します。
		/// </summary>
        public bool RetrieveLogOnUser() {
            // The user is fetched once per context. A null result is not cached, so the next call
            // tries again.
            if (this.LogOnUser != null) {
                return true;
            }
            this.LogOnUser = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();
            return this.LogOnUser != null;
        }

        /// <summary>
        /// ログオンユーザーが取得した領域排他ロック情報の一覧を取得します。
        /// </summary>
        private bool RetrieveAreaExclusiveLockByLogOnUser() {
            // Not cached: each call queries the logged-on user's entries again.
            BEExclusiveProcessCondition condition = new BEExclusiveProcessCondition();
            condition.UserId = m_Context.LogOnUserId;
            // Filters the search to the AREAXLOCK rule, the same rule that
            // IsSelfExclusiveCancelled treats as a user's own lock.
            condition.ProgramId = "AREAXLOCK";
            BusinessEntityResult<List<BEExclusiveProcess>> result = BCCommonFactory.Instance.CreateBCExclusiveProcess().Find(condition);
            // A failed search returns false without writing an error into BusinessResult. Any list
            // from an earlier call stays in place.
            if (result.Status != BusinessStatus.Success) {
                return false;;
            }
            this.AreaExclusiveLockByLogOnUser = result.Target;
            return true;
        }

        /// <summary>
        /// システム領域のデータ領域情報を作成します。
        /// </summary>
        /// <param name="commonDataVersion">作成データ領域に対するバージョン文字列。</param>
        /// <returns>true:成功/false:失敗。</returns>
        public bool CreateSystemAreaInfo(string commonDataVersion) {
            // The system area's row is always looked up under the fixed unit 'SystemUnit', with an
            // update lock and independent of the context's UnitId.
            BECommonDataArea beCurrent = m_DataAccess.SelectOne("SystemUnit", m_Context.SystemAreaName, true);
            if (beCurrent == null) {
                // データ領域情報を新規登録します。
                BECommonDataArea beNew = new BECommonDataArea();
                // A new system-area row gets placeholder company code and name values, because it
                // belongs to no company.
                beNew.UnitId = "SystemUnit";
                beNew.Name = m_Context.SystemAreaName;
                beNew.DataVersion = commonDataVersion;
				beNew.CompanyCode = "----";
				beNew.CompanyName = "システム領域";
                // The collation is read from the system database itself. If that lookup fails,
                // nothing is inserted and false is returned with no error code.
                BusinessResult<DatabaseCollationType> resultCollation = new BCDatabaseManager().GetDatabaseCollation(beNew.Name);
                if (resultCollation.Status == BusinessStatus.Success) {
                    beNew.Collation = resultCollation.BusinessValue;
                }
                else {
                    return false;
                }
                // Success means exactly one affected row, both for this insert and for the update
                // in the other branch.
                return m_DataAccess.Insert(beNew) == 1;
            }
            else {
                // データ領域情報を更新します。
                beCurrent.DataVersion = commonDataVersion;
                return m_DataAccess.Update(beCurrent) == 1;
            }
        }

        /// <summary>
        /// データ領域名を採番します。
        /// </summary>
        /// <returns>採番できるか否か/true:採番できた/false:採番できない。</returns>
        ///	<remarks>
        /// <u>空いている隙間を埋めて採番します。</u>
        /// 
        /// <例>
        /// 既存 : {1、4、7、9}
        /// 予約 : {5、6}
        /// 最大 : 10
        /// ---------------------
        /// この採番メソッドで採番されうる値は以下のとおり。
        /// つまり、12 個以上が既存になると、ErrorCode='000000329' となる。
        /// {1 ( =1+1-1)、2、3、5 ( =7-2+1-1)、6 (=7-2+2-1)、8 (=9-2+1-1)、10 (=9-2+2-1)、無効 ( =9-2+3-1)、無効 ( =9-2+4-1)、12 ( =9+1+2-1)、13 ( =9+1+3-1)、14 ( =9+1+4-1) }
        /// 
        /// </例>
        /// </remarks>
		public bool GenerateAreaName() {
            // Counts every registered area of the unit, in any status. At 9999 (10^4 - 1) or more
            // no new name can be issued, and the method returns false.
            List<BECommonDataArea> beAllDataAreas = m_DataAccess.Select(m_Context.UnitId, null, false);
			if (BCCommonDataAreaMethodContext.MaxDataAreaCount <= beAllDataAreas.Count) {
				return false;
			}

            // 新データ領域名を決定します。
            BECommonDataArea factoryBEDataArea = this.SetupInfo.DataArea;
            // A name already set on the setup entity is kept. Numbering happens only when the name
            // is null or empty.
            if (!string.IsNullOrEmpty(factoryBEDataArea.Name)) {
                return true;
            }
			// By default every candidate counts as having no physical database. Only when the
			// server's database list can be read does the check use it, so failing to list
			// databases does not block numbering.
			Func<string, bool> existsDatabase = delegate(string database) { return false; };
			BusinessEntityResult<List<string>> result = new BCDatabaseManager().GetAllDatabases_Internal();
			if (result.Status == BusinessStatus.Success) {
				List<string> allDatabases = result.Target;
				existsDatabase = delegate(string database) { return allDatabases.Contains(database); };
			}
            // A null from GenerateAreaNameCore means every number up to 9999 is taken. The method
            // then returns false and leaves the setup name empty.
            string newDataAreaName = this.GenerateAreaNameCore(beAllDataAreas, existsDatabase);
            if (string.IsNullOrEmpty(newDataAreaName)) {
                return false;
            }
            factoryBEDataArea.Name = newDataAreaName;
            return true;
        }

        /// <summary>
        /// データ領域名を採番します。
        /// </summary>
        /// <param name="beDataAreas">採番する前の既存のデータ領域情報一覧。</param>
        /// <param name="existsDatabase">データベースが存在するか否かを調べるデリゲート。</param>
        /// <returns>データ領域名。</returns>
        /// <remarks>
        /// 空いている隙間を埋めて採番します。
        /// 
        /// この採番メソッドで採番されうる値は以下のとおり。(全件が既存の場合には例外が発生する)
        /// { 
        /// 1 = 1 + 1 - 1,
        /// 2, 
        /// 3, 
        /// 5 = 7 - 2 + 1 - 1,
        /// 6 = 7 - 2 + 2 - 1,
        /// 8 = 9 - 2 + 1 - 1, 
        /// 10 = 9 - 2 + 2 - 1,
        /// 無効 = 9 - 2 + 3 - 1,
        /// 無効 = 9 - 2 + 4 - 1,
        /// 12 = 9 + 1 + 2 - 1,
        /// 13 = 9 + 1 + 3 - 1,
        /// 14 = 9 + 1 + 4 - 1 
        /// }
        /// 
        /// </remarks>
        private string GenerateAreaNameCore(List<BECommonDataArea> beDataAreas, Func<string, bool> existsDatabase) {
            // seqNumber starts at 1 for the gap-filling branch. The other branch overwrites it
            // with max + 1.
            int seqNumber = 1;
            // The session's MakeDataAreaName turns a number into the full database name. That name
            // is used both for the existence check and as the returned result.
            DatabaseSession dbSession = m_Context.Session;
            IOrderedEnumerable<int> numbersInMemory =
                beDataAreas
                    .ConvertAll<int>(
                        delegate(BECommonDataArea beDataArea) {
                            // Only the last four characters of each registered name are parsed, so
                            // a name ending in '0012' yields 12. Names shorter than four
                            // characters are parsed whole, and text that is not an integer maps to
                            // 0.
                            string dataAreaNamePart = beDataArea.Name;
                            if (SeqNumberLength <= dataAreaNamePart.Length) {
                                dataAreaNamePart = dataAreaNamePart.Substring(dataAreaNamePart.Length - SeqNumberLength, SeqNumberLength);
                            }
                            int n;
                            if (!int.TryParse(dataAreaNamePart, out n)) {
                                return 0;
                            }
                            return n;
                        }
                    )
                    .Where(delegate(int n) { return 0 < n; })
                    .OrderBy(delegate(int n) { return n; });
            // Zero and negative values are dropped before sorting, so names that cannot be parsed
            // never count. An empty list gives a maximum of 0, and numbering then starts at 1.
            int maxInMemory = numbersInMemory.Any() ? numbersInMemory.Max() : 0;
            // While the highest registered number is below 9999, numbering continues after it.
            // With registered numbers {1, 4, 7} it tries 8, and moves to 9, 10 and so on only
            // while a database with that name already exists. Gaps such as 2, 3, 5 and 6 are not
            // reused in this branch.
            if (maxInMemory < BCCommonDataAreaMethodContext.MaxDataAreaCount) {
                seqNumber = maxInMemory + 1;
                // If this loop passes 9999 without finding a free name, seqNumber ends at 10000
                // and the range check below returns null.
                for (; seqNumber <= BCCommonDataAreaMethodContext.MaxDataAreaCount; seqNumber++) {
                    if (!existsDatabase(dbSession.MakeDataAreaName(seqNumber))) {
                        break;
                    }
                }
            }
            else {
                // Reached only when 9999 itself is registered. The sorted numbers are walked to
                // find the first gap whose generated name has no database. The flag 'exists' is
                // set when such a free number is found.
                bool exists = false;
                foreach (int n in numbersInMemory) {
                    // When seqNumber is behind the current registered number n, every value from
                    // seqNumber to n - 1 is a gap. For example, with {1, 2, 5, ...} the walk
                    // reaches n = 5 with seqNumber = 3 and tries 3, then 4.
                    if (seqNumber != n) {
                        // 空きを埋める番号を探索します。
                        for (; seqNumber < n; seqNumber++) {
                            if (!existsDatabase(dbSession.MakeDataAreaName(seqNumber))) {
                                exists = true;
                                break;
                            }
                        }
                        if (exists) {
                            break;
                        }
                    }
                    // Steps past n itself. If every candidate in a gap had a database, the inner
                    // loop left seqNumber at n, so this step resumes at n + 1.
                    seqNumber++;
                }
            }
            // When no free gap was found after the last registered number 9999, seqNumber is
            // 10000, which exceeds the limit and yields null.
            if (BCCommonDataAreaMethodContext.MaxDataAreaCount < seqNumber) {
                return null;
            }
            return dbSession.MakeDataAreaName(seqNumber);
        }

        /// <summary>
        /// 指定した名前の領域排他ロックルールの排他チェックを開始します。
        /// </summary>
        /// <remarks>
        /// データ領域の排他制御向けの排他ロック情報を作成します。
        /// </remarks>
        public bool LockExclusive(string lockProgramId) {
            // programName stays empty unless one of the branches below can label the lock. An
            // empty label skips locking and still returns true.
            string programName = string.Empty;
            BEProgram beProgram = ProgramDictionary.Find(lockProgramId);
            // An id missing from the program dictionary is treated as needing no lock and reports
            // success.
            if (beProgram == null) {
                return true;
            }
            // The AREAELOCK rule is labeled with its own registered program name.
            if (lockProgramId == "AREAELOCK") {
                programName = beProgram.ProgramName;
            }
            else {
                // Any other lock id is labeled after the calling program. That program's id is
                // read from the session's caller id, and its name gets a '（削除ロック）' suffix. When no
                // caller program can be resolved, no lock is taken.
                CallerIdSettings callerIdSettings = CallerIdSettings.Parse(m_Context.Session.CallerId);
                if (callerIdSettings.ContainsKey("ProgramId")) {
                    string deleteProgramId = callerIdSettings["ProgramId"];
                    if (!string.IsNullOrEmpty(deleteProgramId)) {
                        string deleteProgramName = ProgramDictionary.FindProgramName(deleteProgramId);
                        if (!string.IsNullOrEmpty(deleteProgramName)) {
                            programName = string.Format("{0}（削除ロック）", deleteProgramName);
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(programName)) {
                return true;
            }
            // The entry names the rule, its label and TargetName as the area being locked.
            BCExclusiveProcess factory = new BCExclusiveProcess();
            BEExclusiveProcess beProcess = new BEExclusiveProcess { ProgramId = lockProgramId, ProgramName = programName, DataArea = this.TargetName };
            BIExclusiveProcessResult result = factory.Lock_Internal(beProcess, false);
            // A successful call can still mean the lock was not started because another process
            // holds a conflicting one. IsStarted separates the two cases.
            if (result.Status == BusinessStatus.Success) {
                if (result.IsStarted) {
                    BEExclusiveProcess beStarted = result.StartedProcess;
                    // The started process id is stored in the data-area row. It is mirrored into
                    // Source.CompanyInt5 only when exactly one row was updated. UnlockExclusive
                    // later reads that field to know which process to release.
                    if (m_DataAccess.UpdateExclusiveProcessId(this.TargetName, beStarted.Id) == 1) {
                        if (this.Source != null) {
                            this.Source.CompanyInt5 = beStarted.Id;
                        }
                    }
                }
                else {
                    string conflictedUserName = string.Empty;
                    string conflictedProgramName = string.Empty;
                    // Only the first conflicting entry is used, both for the message and for the
                    // self-conflict check.
                    if (0 < result.ConflictedPrograms.Count) {
                        BEExclusiveProcess beConflicted = result.ConflictedPrograms[0];
                        // An AREAELOCK request that collides with the same user's own AREAXLOCK on
                        // the same area and computer releases the lock and calls this method
                        // again, instead of reporting a conflict.
                        if (lockProgramId == "AREAELOCK" && this.IsSelfExclusiveCancelled(beConflicted)) {
                            // 同一PCの領域削除ロックルールを暗黙に解除した後、再試行します。
                            this.UnlockExclusive(false);
                            return this.LockExclusive(lockProgramId);
                        }
                        conflictedUserName = beConflicted.UserName;
                        conflictedProgramName = beConflicted.ProgramName;
                    }
                    // Error 328 means another holder refused the lock. The message names that
                    // holder's user and program, or uses empty names when no conflict entry was
                    // returned.
                    this.BusinessResult.ErrorCode = this.MethodCode + "328";
                    this.BusinessResult.ErrorMessage = string.Format("'{0}' によって '{1}' がおこなわれているため、実行を開始できませんでした。", conflictedUserName, conflictedProgramName);
                }
            }
            else {
                // Error 329 covers a failed lock call itself. The lock component's result is
                // attached as the inner result.
                this.BusinessResult.ErrorCode = this.MethodCode + "329";
                this.BusinessResult.ErrorMessage = string.Format("データ領域を作成または削除するための排他制御処理 '{0}' のロックが失敗しました。", lockProgramId);
                this.BusinessResult.InnerResult = result;
            }
            // The outcome is read from BusinessResult.Status rather than from a local flag.
            return (this.BusinessResult.Status == BusinessStatus.Success);
        }

        /// <summary>
        /// 同一PC、同一領域、同一利用者の領域排他ロックルールによる削除制限かどうかを調べます。
        /// </summary>
        /// <param name="beConflicted"></param>
        private bool IsSelfExclusiveCancelled(BEExclusiveProcess beConflicted) {
            // The caller id is parsed first because its ComputerName entry, when present, replaces
            // the session's computer name in the comparison below.
            CallerIdSettings callerIdSettings = CallerIdSettings.Parse(m_Context.Session.CallerId);
            // All four checks must pass for the conflict to count as the user's own: same user,
            // same TargetName, the AREAXLOCK rule and the same computer.
            if (beConflicted.UserId != m_Context.LogOnUserId) {
                return false;
            }
            if (beConflicted.DataArea != this.TargetName) {
                return false;
            }
            if (beConflicted.ProgramId != "AREAXLOCK") {
                return false;
            }
            string machinename = m_Context.Session.ComputerName;
            if (callerIdSettings.ContainsKey("ComputerName")) {
                machinename = callerIdSettings["ComputerName"];
            }
            if (beConflicted.ComputerName != machinename) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 領域排他ロックルールの排他チェックを終了します。
        /// </summary>
        /// <param name="exclusiveIdClear">排他値をクリアするか否か/true:クリア/false:クリアしない。</param>
        /// <remarks>
        /// データ領域の排他制御向けの排他ロックを解除します。
        /// </remarks>
        public void UnlockExclusive(bool exclusiveIdClear) {
            // SetupInfo.DataArea takes precedence over Source when present, so during creation the
            // lock id recorded on the new area is the one released.
            BECommonDataArea targetDataArea = this.Source;
            if (this.SetupInfo != null && this.SetupInfo.DataArea != null) {
                targetDataArea = this.SetupInfo.DataArea;
            }
            if (targetDataArea != null) {
                // CompanyInt5 holds the exclusive-process id stored by LockExclusive. A value of 0
                // or below means no lock was recorded, and nothing is done.
                int beProcessId = targetDataArea.CompanyInt5;
                if (0 < beProcessId) {
                    // The lock is released first. The stored id is reset to 0 in the row only when
                    // the caller asks; the in-memory CompanyInt5 is left unchanged either way.
                    new BCExclusiveProcess().Unlock_Internal(beProcessId, false);
                    if (exclusiveIdClear) {
                        m_DataAccess.UpdateExclusiveProcessId(targetDataArea.Name, 0);
                    }
                }
            }
        }

        /// <summary>
        /// データ領域を作成中の情報を作成します。
        /// </summary>
        /// <remarks>
        /// データ領域情報の状態を「作成中」に設定します。
        /// </remarks>
        public void CreateCreatingInfo() {
            // Works on SetupInfo.DataArea in place. The same entity, now with its generated ids
            // and Creating status, is what later steps such as UnlockExclusive and CreateDataArea
            // see.
            BECommonDataArea beNewInfo = this.SetupInfo.DataArea;
            beNewInfo.UnitId = m_Context.UnitId;
            beNewInfo.Status = DataAreaStatus.Creating;
            // Each of the three ids is generated only when still empty. Values supplied by the
            // caller, such as a chain id chosen to join an existing company, are kept.
            if (beNewInfo.IntegrationId == Guid.Empty) {
                beNewInfo.IntegrationId = Guid.NewGuid();
            }
            if (beNewInfo.CompanyChainId == Guid.Empty) {
                beNewInfo.CompanyChainId = Guid.NewGuid();
            }
            if (beNewInfo.LocalDbId == Guid.Empty) {
                beNewInfo.LocalDbId = Guid.NewGuid();
            }
            // A non-empty area is stamped with the application's current area data version. An
            // empty area keeps whatever DataVersion the caller set.
            this.ReadVersionSettings();
            if (!this.SetupInfo.EmptyArea) {
                beNewInfo.DataVersion = this.VersionSettings.AreaDataVersion;
            }
            // The insert's row count is not checked; the method has no return value.
            m_DataAccess.Insert(beNewInfo);
        }

        /// <summary>
        /// データベースを参照してデータ領域情報を再構築します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool RecreateByDatabase(DataAreaCreationOptions options, out bool recreated) {
            // retrieved decides the whole path. An existing row is repaired and optionally
            // updated; a missing row is built from scratch and optionally inserted.
            bool retrieved = this.RetrieveTargetDataArea();
            recreated = false;
            if (retrieved) {
                // An area that is already Valid needs no rebuild. recreated stays false and the
                // method succeeds.
                if (this.Source.Status == DataAreaStatus.Valid) {
                    return true;
                }

                // 接続してはならない状態の場合には例外を発生させて抜けます。
                string databaseStateDescription;
                // A non-zero database state means the database must not be opened. Error 351
                // reports the state description, and the method stops before any plugin touches
                // the database.
                if (BCCommonFactory.Instance.CreateBCDatabaseManagerInternal()
                    .GetDatabaseState_Internal(this.Source.Name, out databaseStateDescription) != 0) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "351";
                    this.BusinessResult.ErrorMessage = string.Format("データベース状態が '{0}' のため接続できません。", databaseStateDescription);
                    return false;
                }
            }
            else {
                // Without a registered row, a placeholder entity is built: unknown company, fresh
                // integration and chain ids, data version '0.0' and status Other. Only the plugin
                // below can turn it Valid.
                this.Source = new BECommonDataArea();
                this.Source.Name = this.TargetName;
                this.Source.UnitId = m_Context.UnitId;
                this.Source.CompanyCode = string.Empty;
                this.Source.CompanyName = "（不明）";
                this.Source.IntegrationId = Guid.NewGuid();
                this.Source.CompanyChainId = Guid.NewGuid();
                this.Source.DataVersion = "0.0";
                this.Source.Status = DataAreaStatus.Other;
                BusinessResult<DatabaseCollationType> resultCollation =
                    new BCDatabaseManager().GetDatabaseCollation(this.TargetName);
                // A failed collation lookup is tolerated here and leaves Collation at its default
                // value.
                if (resultCollation.Status == BusinessStatus.Success) {
                    this.Source.Collation = resultCollation.BusinessValue;
                }
            }
            // A new LocalDbId is issued in both paths, as ConvertDataArea does after a conversion,
            // so the stored connection identity changes.
            this.Source.LocalDbId = Guid.NewGuid();
            // The application's data-area plugin, when present, inspects the database and fills in
            // the entity, including its status.
            IBCAppDataAreaPlugin plugin = DACommonDataArea.CreateBCAppDataArea();
            BusinessResult pluginResult = null;
            if (plugin != null) {
                // A master session is opened and switched to the target database for the plugin
                // call. It is closed in finally even if the plugin throws.
                m_Context.OpenMasterSession();
                try {
                    m_Context.ChangeDatabase(this.TargetName);
                    plugin.OnMakeDataAreaInfo(this.Source);
                    IBCAppDataAreaResultPlugin resultPlugin = plugin as IBCAppDataAreaResultPlugin;
                    if (resultPlugin != null) {
                        pluginResult = resultPlugin.GetLastResult();
                    }
                    // A Valid outcome clears any status description left over from the stored row.
                    if (this.Source.Status == DataAreaStatus.Valid) {
                        this.Source.StatusDescription = string.Empty;
                    }
                }
                finally {
                    m_Context.CloseSession();
                }
            }
            // Anything short of Valid after the plugin fails with error 350, and so does having no
            // plugin at all. The plugin's own Failure result is attached when the plugin exposes
            // one.
            if (this.Source.Status != DataAreaStatus.Valid) {
                this.BusinessResult.ErrorCode = this.MethodCode + "350";
                this.BusinessResult.ErrorMessage = string.Format("データ領域 '{0}' を再構築できませんでした。", this.TargetName);
                if (pluginResult != null && pluginResult.Status == BusinessStatus.Failure) {
                    this.BusinessResult.InnerResult = pluginResult;
                }
                return false;
            }
            // Company-chain rules are checked against all Valid areas before anything is written.
            if (!this.ValidateDataAreaInfo(this.Source)) {
                return false;
            }
            // Writing is opt-in: a new row is inserted only with WithRegistration, and an existing
            // row is updated only with WithUpdating. recreated becomes true either way once
            // validation has passed.
            if (!retrieved) {
                if (options.HasFlag(DataAreaCreationOptions.WithRegistration)) {
                    m_DataAccess.Insert(this.Source);
                }
            }
            else {
                if (options.HasFlag(DataAreaCreationOptions.WithUpdating)) {
                    m_DataAccess.Update(this.Source);
                }
            }
            recreated = true;
            return true;
        }
        /// <summary>
        /// データ領域のステータスを変更します。
        /// </summary>
        /// <param name="status">ステータス。</param>
        /// <param name="withCollation">true:照合順序の問い合わせあり/false:照合順序の問い合わせなし。</param>
        /// <returns>true:成功/false:失敗。</returns>
        public bool ModifyStatus(DataAreaStatus status, bool withCollation) {
            // collation stays null unless requested, and UpdateCollationAndStatus then receives
            // null.
            DatabaseCollationType? collation = null;
            if (withCollation) {
                BusinessResult<DatabaseCollationType> resultCollation =
                    new BCDatabaseManager().GetDatabaseCollation(this.TargetName);
                // A failed collation lookup is error 320. The status is then left unchanged.
                if (resultCollation.Status == BusinessStatus.Success) {
                    collation = resultCollation.BusinessValue;
                }
                else {
                    this.BusinessResult.ErrorCode = this.MethodCode + "320";
                    this.BusinessResult.ErrorMessage = "作成したデータ領域に対する照合順序の取得に失敗しました。";
                    this.BusinessResult.InnerResult = resultCollation;
                    return false;
                }
            }
            // The update's row count is not checked. The method returns true whenever the optional
            // collation lookup succeeded.
            m_DataAccess.UpdateCollationAndStatus(this.TargetName, collation, status);
            return true;
        }

        /// <summary>
        /// データ領域情報の会社コードを変更します。
        /// </summary>
        /// <param name="companyChainId">会社構成ID。</param>
        /// <returns>true:成功/false:失敗。</returns>
        public bool ModifyCompanyChainId(Guid companyChainId) {
            // Guid.Empty is taken as a request for a new chain id that no other area shares.
            if (companyChainId == Guid.Empty) {
                companyChainId = Guid.NewGuid();
            }
            // Source changes in memory before validation. If validation fails, Source keeps the
            // new id even though nothing is stored.
            this.Source.CompanyChainId = companyChainId;
            if (!this.ValidateDataAreaInfo(this.Source)) {
                return false;
            }
            // The plugin correction runs before the row update. If it fails, the stored row keeps
            // its old chain id.
            if (!this.CorrectForUpdateCompanyChainIds(
                    new List<BECommonDataArea>(new BECommonDataArea[] { this.Source }))) {
                return false;
            }
            m_DataAccess.Update(this.Source);
            return true;
        }

        /// <summary>
        /// データ領域情報の会社コードを一括変更します。
        /// </summary>
        /// <param name="targetCompanyChainIds">対象の会社構成ID。</param>
        /// <param name="companyChainId">新しい会社構成ID。</param>
        /// <returns>変更された会社構成の数。</returns>
        public int BatchModifyCompanyChainIds(List<Guid> targetCompanyChainIds, Guid companyChainId) {
            // As in ModifyCompanyChainId, an empty id means a new chain.
            if (companyChainId == Guid.Empty) {
                companyChainId = Guid.NewGuid();
            }
            List<BECommonDataArea> beUpdateDataAreas = new List<BECommonDataArea>();
            BECommonDataAreaCondition beCondition = new BECommonDataAreaCondition();
            beCondition.Status = DataAreaStatus.Valid;
            // Selects only Valid areas whose chain id is one of the targets and is not already the
            // new id. The Where chain is deferred, so it is evaluated once for the count and again
            // for the updates, over the same fetched list.
            IEnumerable<BECommonDataArea> updatingCompanies =
                m_DataAccess
                    .Select(m_Context.UnitId, beCondition, true)
                    .Where(delegate(BECommonDataArea x) {
                        return targetCompanyChainIds.Any(delegate(Guid y) { return x.CompanyChainId == y; });
                    })
                    .Where(delegate(BECommonDataArea x) { return x.CompanyChainId != companyChainId; });
            // Counts distinct old chain ids, not areas. For example, areas a1 and a2 in chain A
            // and b1 in chain B, with targets {A, B}, give 2 while three rows are updated.
            int count =
                updatingCompanies
                    .GroupBy(delegate(BECommonDataArea x) { return x.CompanyChainId; })
                    .Count();
            // With nothing to merge, 0 is returned without calling the plugins or touching the
            // database.
            if (count <= 0) {
                return 0;
            }
            foreach (BECommonDataArea beDataArea in updatingCompanies) {
                beDataArea.CompanyChainId = companyChainId;
                beUpdateDataAreas.Add(beDataArea);
            }
            // A validation or plugin failure also returns 0, the same value as 'nothing changed'.
            // The reason is left in BusinessResult.
            if (!this.ValidateDataAreaInfos(beUpdateDataAreas)) {
                return 0;
            }
            if (!this.CorrectForUpdateCompanyChainIds(beUpdateDataAreas)) {
                return 0;
            }
            m_DataAccess.BatchUpdate(beUpdateDataAreas);
            return count;
        }

        /// <summary>
        /// 会社名からデータ領域情報の会社コードを再構成します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool ReconfigureCompaniesByName() {
            // Only Valid areas are regrouped.
            BECommonDataAreaCondition beCondition = new BECommonDataAreaCondition();
            beCondition.Status = DataAreaStatus.Valid;
            List<BECommonDataArea> beDataAreas = m_DataAccess.Select(m_Context.UnitId, beCondition, true);
			// With no Valid areas nothing is done, and true is returned.
			if (beDataAreas.Any()) {
				// Areas are grouped by exact company name, and each group gets a fresh chain id.
				// For example, three areas named X and one named Y end up in two new chains,
				// whatever chains they had before.
				foreach (var beSameCompanies in beDataAreas.GroupBy(delegate(BECommonDataArea x) { return x.CompanyName; })) {
					Guid newCompanyChainId = Guid.NewGuid();
					foreach (BECommonDataArea beDataArea in beSameCompanies) {
						beDataArea.CompanyChainId = newCompanyChainId;
					}
				}
				if (!this.ValidateDataAreaInfos(beDataAreas)) {
					return false;
				}
				if (!this.CorrectForUpdateCompanyChainIds(beDataAreas)) {
					return false;
				}
				m_DataAccess.BatchUpdate(beDataAreas);
			}
            return true;
        }

        /// <summary>
        /// データ領域情報テーブルのデータを会社構成の変化に対応させて更新後に呼び出す処理を開始します。
        /// </summary>
        /// <param name="beDataAreas">データ領域情報の一覧。</param>
        /// <returns>true:成功/false:失敗。</returns>
        private bool CorrectForUpdateCompanyChainIds(List<BECommonDataArea> beDataAreas) {
            // A null list throws instead of returning false.
            if (beDataAreas == null) {
                throw new ArgumentNullException("beDataAreas");
            }
            // Without a company-chain plugin, the correction step is skipped and counts as
            // success.
            IBCAppCompanyChainPlugin plugin = DACommonDataArea.CreateBCAppCompanyChain();
            if (plugin != null) {
                BusinessResult result = plugin.OnCorrectForUpdateCompanyChainIds(beDataAreas);
                // Only an explicit Failure status stops the caller. Error 405 carries the plugin's
                // result.
                if (result.Status == BusinessStatus.Failure) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "405";
                    this.BusinessResult.ErrorMessage = "会社構成の変更に伴う製品固有データの補正に失敗しました。";
                    this.BusinessResult.InnerResult = result;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// データ領域情報のローカルデータベースガイドを更新します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        /// <remarks>
        /// <para>
        /// カタログスクリプトを再実行して能力が変化したデータ領域に対して、ローカルデータベースガイドを更新しUI系が再接続可能な状態にします。
        /// TORMETO DEVERLOPERには、対象のデータ領域は利用できるように見えているが、物理的にデータにアクセスできないという状態となることを防ぎます。
        /// </para>
        /// </remarks>
        public bool RenewLocalDbId() {
            // Requires Source to be loaded first, for example by RetrieveTargetDataArea. The
            // update's row count is not checked.
            this.Source.LocalDbId = Guid.NewGuid();
            m_DataAccess.Update(this.Source);
            return true;
        }

        /// <summary>
        /// eDoc10Unit の会社構成IDを見直します。
        /// <para>
        /// 旧仕様で作成したデータにより、同一の会社構成IDを持った領域が、子側に存在した場合に、
        /// 新規子の作成が失敗するため、事前に同一会社有構成IDを持つ子の会社構成IDを更新します。
        /// </para>
        /// </summary>
        public void CorrectEDocCompanyChainIds() {
            // Works on the fixed unit 'EDoc10Unit' rather than on the context's UnitId.
            string unitId = "EDoc10Unit";
            List<BECommonDataArea> dataAreas = m_DataAccess.Select(unitId, null, true);
            // Collects the chain ids used by more than one area in that unit.
            IEnumerable<Guid> duplicatedCompanyChainIds = dataAreas
                .GroupBy(x => x.CompanyChainId)
                .Where(x => 1 < x.Count())
                .Select(x => x.Key);
            // Every area sharing such an id gets its own new chain id and is saved, not just the
            // extra ones. For example, areas A and B both on chain X end up on two different new
            // chains.
            foreach (var update in dataAreas.Join(duplicatedCompanyChainIds, x => x.CompanyChainId, y => y, (x, y) => x)) {
                update.CompanyChainId = Guid.NewGuid();
                m_DataAccess.Update(update);
            }
        }

        /// <summary>
        /// 全会社構成と全データベースに対し、データ領域情報をコーディング慣習等をチェックします。
        /// </summary>
        /// <param name="beUpdateDataArea">データ領域情報。</param>
        /// <returns>true:成功/false:失敗。</returns>
        private bool ValidateDataAreaInfo(BECommonDataArea beUpdateDataArea) {
            // Wraps a single area so it goes through the same plugin checks as a batch.
            return this.ValidateDataAreaInfos(new BECommonDataArea[] { beUpdateDataArea });
        }

        /// <summary>
        /// 全会社構成と全データベースに対し、データ領域情報をコーディング慣習等をチェックします。
        /// </summary>
        /// <param name="beUpdateDataAreas">データ領域情報の一覧。</param>
        /// <returns>true:成功/false:失敗。</returns>
        private bool ValidateDataAreaInfos(IEnumerable<BECommonDataArea> beUpdateDataAreas) {
            // Without a validation plugin, every input passes.
            IBCAppDataAreaValidationPlugin plugin = DACommonDataArea.CreateBCAppDataAreaValidation();
            if (plugin != null) {
                // The plugin sees every registered Valid area whose database exists, as returned
                // by GetAll.
                List<BECommonDataArea> beAllDataAreas = this.GetAll(DataAreaStatus.Valid);
                foreach (BECommonDataArea beUpdateDataArea in beUpdateDataAreas) {
                    string message;
                    if (!plugin.OnValidateDataAreaInfo(beAllDataAreas, beUpdateDataArea, out message)) {
                        this.BusinessResult.ErrorCode = this.MethodCode + "330";
                        this.BusinessResult.ErrorMessage = message;
                        return false;
                    }
                    // After each item passes, its new chain id is copied into the matching entry
                    // of that list. Later items in the same batch are therefore checked against
                    // the chains as already changed.
                    BECommonDataArea beFound = beAllDataAreas.Find(delegate(BECommonDataArea x) { return (x.Name == beUpdateDataArea.Name); });
                    if (beFound != null) {
                        beFound.CompanyChainId = beUpdateDataArea.CompanyChainId;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// データ領域の会社構成キーに所属するデータベースのデータバージョンが全て揃っているか否かを検証します。
        /// </summary>
        /// <returns>true:データバージョンが揃っている/false:データバージョンが揃っていない。</returns>
		public bool VerifyDataVersions() {
            // min and max stay null when the chain cannot be retrieved or has no Valid areas. The
            // method then returns true.
            string minDataVersion = null;
            string maxDataVersion = null;
            this.ReadVersionSettings();
            if (this.RetrieveTargetChainedCompanies()) {
                string dataVersion = null;
                // Scans only Valid areas, and the first version seeds both bounds. For versions
                // 2.1, 2.3 and 2.2, VersionSettings.Compare yields a min of 2.1 and a max of 2.3.
                foreach (BECommonDataArea beDataArea in this.ChainedHealthyCompanies) {
                    dataVersion = beDataArea.DataVersion;
                    if (string.IsNullOrEmpty(minDataVersion)) {
                        minDataVersion = dataVersion;
                    }
                    else if (VersionSettings.Compare(dataVersion, minDataVersion) < 0) {
                        minDataVersion = dataVersion;
                    }
                    if (string.IsNullOrEmpty(maxDataVersion)) {
                        maxDataVersion = dataVersion;
                    }
                    else if (0 < VersionSettings.Compare(dataVersion, maxDataVersion)) {
                        maxDataVersion = dataVersion;
                    }
                }
            }
            // When the caller's result type carries version bounds, they are published there
            // whatever the outcome.
            BIDataAreaVersionResult bvResult = this.BusinessResult as BIDataAreaVersionResult;
            if (bvResult != null) {
                bvResult.MinDataVersion = minDataVersion;
                bvResult.MaxDataVersion = maxDataVersion;
            }
            // Every chain member must be exactly at the application's area data version. With min
            // 2.1, max 2.3 and a current version of 2.3, the min comparison differs and false is
            // returned.
            if (!string.IsNullOrEmpty(minDataVersion) && !string.IsNullOrEmpty(maxDataVersion)) {
                string dataVersion = this.VersionSettings.AreaDataVersion;
                if (VersionSettings.Compare(dataVersion, minDataVersion) != 0 ||
                    VersionSettings.Compare(dataVersion, maxDataVersion) != 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 復元元のデータ領域ファイルがバックアップセットに退避されているか否かを調べます。
        /// </summary>
        /// <returns>true:復元元のデータ領域ファイルがバックアップセットに退避されている/false:復元元のデータ領域ファイルがバックアップセットに退避されていない。</returns>
        public bool VerifyRecoveryTarget() {
            // The comparison below uses the application's current area data version, not the
            // version recorded in the backup set.
            this.ReadVersionSettings();
            string dataVersion = this.VersionSettings.AreaDataVersion;
            Guid companyChainId = Guid.Empty;
            // The chain id comes from the backup set's 'compchainid' value. A missing or
            // unparsable value is swallowed and leaves Guid.Empty, which makes the method return
            // false.
            if (this.BackupSettings != null) {
                try {
                    companyChainId = new Guid(this.BackupSettings.GetValue("compchainid"));
                }
                catch (Exception) {
                    // 致命的な障害ではないので、ここで調べるのは止めます。
                }
            }
            if (companyChainId == Guid.Empty) {
                return false;
            }
            // The user's AREAXLOCK entries let the method accept areas that are not Valid only
            // because this user locked them.
            if (!this.RetrieveAreaExclusiveLockByLogOnUser()) {
                return false;
            }
            bool result = false;
            // The chain id must be set before retrieval, because the retrieved chain list is
            // cached.
            this.TargetCompanyChainId = companyChainId;
            if (this.RetrieveTargetChainedCompanies()) {
                // An area qualifies when it is Valid, or when its CompanyInt5 equals the id of one
                // of this user's area locks.
                List<BECommonDataArea> beTargets = this.ChainedCompanies.FindAll(
                    delegate(BECommonDataArea x) {
                        return x.Status == DataAreaStatus.Valid
                            || this.AreaExclusiveLockByLogOnUser.Exists(
                                delegate(BEExclusiveProcess ex) {
                                    return ex.Id == x.CompanyInt5;
                                });
                    }
                );
                if (0 < beTargets.Count) {
                    foreach (BECommonDataArea beTarget in beTargets) {
                        // The first qualifying area whose data version equals the application's
                        // current area data version makes the result true.
                        if (VersionSettings.Compare(dataVersion, beTarget.DataVersion) == 0) {
                            result = true;
                            break;
                        }
                    }
                }
                else {
                    // renamable が false となっている DEMO領域を除く全領域がバックアップセットに存在しない場合
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// バックアップセットから取得したデータバージョンが現行より古いか否かを調べます。
        /// </summary>
        /// <returns>true:現行データバージョン＜=退避データバージョン/false:現行データバージョン＞退避データバージョン。</returns>
        public bool ValidateBackupDataVersion() {
            // Fails when there is no backup set or no version settings file.
            if (this.BackupSettings == null ||
                !this.ReadVersionSettings()) {
                return false;
            }
            string dataVersion = this.VersionSettings.AreaDataVersion;
            // A missing 'dataversion' entry also fails.
            string backupDataVersion = this.BackupSettings.GetValue("dataversion");
            if (string.IsNullOrEmpty(backupDataVersion)) {
                return false;
            }
            // True when the current version is the same as the backup's or newer. A current 3.0
            // against a backup 2.5 compares positive and gives true; a backup of 3.1 gives false.
            return (0 <= VersionSettings.Compare(dataVersion, backupDataVersion));
        }

        /// <summary>
        /// データ領域の会社構成に対するロックを設定します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool LockForCompany() {
            // Always returns true, even when the chain cannot be read or is empty.
            if (this.RetrieveTargetChainedCompanies()) {
                int companyCount = this.ChainedCompanies.Count;
                if (0 < companyCount) {
                    // The chain id is taken from the first fetched row rather than from
                    // TargetCompanyChainId. For eDOC applications, the trigger area restricts the
                    // update to that one area.
                    Guid companyChainId = this.ChainedCompanies[0].CompanyChainId;
                    string triggerDataArea = null;
                    if (this.IsEDoc) {
                        triggerDataArea = this.TriggerDataArea;
                    }
                    // The chain's Valid areas are switched to Converting with the 'being updated'
                    // description.
                    m_DataAccess.UpdateCompanyStatus(m_Context.UnitId, companyChainId, triggerDataArea, DataAreaStatus.Converting, ConvertingDescription, DataAreaStatus.Valid, null);

                    // 物理的に存在するデータ領域の接続不可設定を行います。
                    var result = BCCommonFactory.Instance.CreateBCDatabaseManager().GetAllDatabases_Internal();
                    if (result.Status == BusinessStatus.Success) {
                        List<string> databases = result.Target;
                        // Healthy areas with no database on the server (names compared ignoring
                        // case) are then relabeled with the 'not available' description.
                        // ChainedHealthyCompanies still reflects the statuses read before the
                        // update above.
                        foreach (BECommonDataArea beCompany in this.ChainedHealthyCompanies.Where(x =>
                            !databases.Any(y => string.Compare(y, x.Name, true) == 0))) {
                            m_DataAccess.UpdateCompanyStatus(m_Context.UnitId, companyChainId, beCompany.Name, DataAreaStatus.Converting, NotAvailableDescription, DataAreaStatus.Converting, null);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// データ領域の会社構成に対するロックを解除します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool UnlockForCompany() {
            // Like LockForCompany, this always returns true and uses the first row's chain id.
            if (this.RetrieveTargetChainedCompanies()) {
                int companyCount = this.ChainedCompanies.Count;
                if (0 < companyCount) {
                    Guid companyChainId = this.ChainedCompanies[0].CompanyChainId;
                    string triggerDataArea = null;
                    if (this.IsEDoc) {
                        triggerDataArea = this.TriggerDataArea;
                    }
                    // Mirrors the first update of LockForCompany with the two
                    // status-and-description pairs swapped, under the same eDOC trigger rule.
                    m_DataAccess.UpdateCompanyStatus(m_Context.UnitId, companyChainId, triggerDataArea, DataAreaStatus.Valid, null, DataAreaStatus.Converting, ConvertingDescription);
                }
            }
            return true;
        }

        /// <summary>
        /// データ領域を作成します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool CreateDataArea() {
            //1.システム情報を取得します。
            BusinessEntityResult<BECommonSystemInfo> resultSystemInfo = new BCCommonSystem().GetSystemInfo();
            // A failed system-info lookup is error 321. On success the info is kept, because
            // CreateAreaUsers needs it later.
            if (resultSystemInfo.Status == BusinessStatus.Failure) {
                this.BusinessResult.ErrorCode = this.MethodCode + "321";
                this.BusinessResult.ErrorMessage = "データ領域を作成するためのシステム情報の取得に失敗しました。";
                this.BusinessResult.InnerResult = resultSystemInfo;
                return false;
            }
            this.SystemInfo = resultSystemInfo.Target;

            //2.データベースを作成します。
            BCDatabaseManager bcDbManager = new BCDatabaseManager();
            BEDatabase beDatabase = new BEDatabase();
            // The database takes the name held in SetupInfo, set by GenerateAreaName or by the
            // caller, and is placed in the system's data folder.
            beDatabase.Name = this.SetupInfo.DataArea.Name;
            beDatabase.DataPath = this.SystemInfo.DataFolderPath;
            // An existing database is reused as it is, so a rerun after a partial failure skips
            // creation and goes straight to the scripts.
            if (!bcDbManager.ExistDatabase_Internal(beDatabase.Name)) {
                // A new database copies the system area's collation. Failure to read that
                // collation is error 322.
                BusinessResult<DatabaseCollationType> resultCollation = bcDbManager.GetDatabaseCollation(m_Context.SystemAreaName);
                if (resultCollation.Status == BusinessStatus.Failure) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "322";
                    this.BusinessResult.ErrorMessage = "システム領域に対する照合順序の取得に失敗しました。";
                    this.BusinessResult.InnerResult = resultCollation;
                    return false;
                }

                beDatabase.Collation = resultCollation.BusinessValue;
                BusinessResult createResult = bcDbManager.CreateDatabase_Internal(beDatabase);
                // Error 323 tells the user to check the data path and the free disk space.
                if (createResult.Status == BusinessStatus.Failure) {
                    string errmsg = string.Format(
                        "データ領域 '{0}' の作成に失敗しました。" + Environment.NewLine +
                        "データを保存するパスが正しいか、ディスクに十分な空き容量があるかを確認してください。",
                        beDatabase.Name);
                    this.BusinessResult.ErrorCode = this.MethodCode + "323";
                    this.BusinessResult.ErrorMessage = errmsg;
                    this.BusinessResult.InnerResult = createResult;
                    return false;
                }
            }

            //3.作成したデータベースにスクリプトを実行します。
            this.ReadVersionSettings();

            // 作成の設定に応じてスクリプトを実行します。
            bool scriptSuccessful = true;
            bool addinDataRequired = true;
            // A normal area runs the table and initial-data catalogs with no operation filter and
            // no old version, then always gets add-in data. An empty area skips the catalogs and
            // gets add-in data only when AddinDataOnlyArea is set.
            if (!this.SetupInfo.EmptyArea) {
				scriptSuccessful = this.ExecuteScript("作成", null, null, null);
            }
            else {
                addinDataRequired = this.SetupInfo.AddinDataOnlyArea;
            }

            // データ領域を作成する際には、アドイン領域を適用します。
            if (scriptSuccessful) {
                if (addinDataRequired) {
                    scriptSuccessful = this.CreateDataAreaAddins(beDatabase.Name);
                }
            }
            return scriptSuccessful;
        }

        /// <summary>
        /// データ領域に対するアドインを作成します。
        /// </summary>
        /// <param name="dataArea">データ領域名。</param>
        /// <returns>true:成功/false:失敗。</returns>
        private bool CreateDataAreaAddins(string dataArea) {
			// Applications without any custom add-in program or package skip add-ins entirely and
			// succeed.
			if (!CustomAddinTool.ExistsProgramOrPackage(m_Context.AppId)) {
				return true;
			}
            // Deploy settings, installed add-ins and the system's add-in registry are loaded and
            // cached before filtering.
            if (!this.CollectAddinConditions()) {
                return false;
            }

            // 有効かつデータバージョンが期待どおりで、ファイルが存在する状態のアドインIDを調べます。
            IEnumerable<BECommonAddinInfo> beSystemAddins = this.FindValidAddinWithData();

            // アドインがある場合には作成します。
            if (beSystemAddins.Any()) {
                BCDatabaseManager bcDbManager = new BCDatabaseManager();
                // Each add-in's scripts run in their own transaction, and its registration row is
                // inserted right after. The first failure stops the loop, leaving the add-ins
                // already processed in place.
                foreach (BECommonAddinInfo beAddinInfo in beSystemAddins) {
                    // The old version is null, so the catalogs run as a fresh creation up to the
                    // add-in's registered data version.
                    if (!this.ExecuteAddinScript("作成", bcDbManager, dataArea, beAddinInfo.Id, null, beAddinInfo.DataVersion)) {
                        return false;
                    }
                    if (!this.CreateDataAreaAddinInfo(beAddinInfo, dataArea)) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// データ領域に対するアドインを追加します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        /// <remarks>
        /// スクリプトが実行されているので、何度でも実行できます。
        /// </remarks>
        public bool CreateDataAreaAddinWithRecovery() {
            // Only inserts the registration row taken from AddinInfo. No scripts run, which is why
            // a retry can repeat it.
            return this.CreateDataAreaAddinInfo(this.AddinInfo);
        }

        /// <summary>
        /// データ領域に対するアドイン情報を削除します。
        /// </summary>
        /// <param name="addinIds">アドインIDのリスト。</param>
        /// <returns>true:成功/false:失敗。</returns>
        /// <remarks>
        /// スクリプトは実行されていないので、何度でも実行できます。
        /// </remarks>
        public bool EraseDataAreaAddinsWithRecovery(List<string> addinIds) {
            // With no target name, nothing is deleted. The method always returns true, and the
            // delete results are not checked.
            if (!string.IsNullOrEmpty(this.TargetName)) {
                foreach (string addinId in addinIds) {
                    m_DataAccess.DeleteAddin(this.TargetName, m_Context.AppId, addinId);
                }
            }
            return true;
        }

        /// <summary>
        /// タイプ別製品関連のデータを作成、更新するために必要となるデータを収集します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        private bool CollectAddinConditions() {
            // The first loader that fails stops the rest.
            if (!this.LoadAddinDeploySettings()) {
                return false;
            }
            if (!this.RetrieveInstalledAddins()) {
                return false;
            }
            if (!this.RetrieveSystemAddinInfos()) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// アドイン配置情報を集めます。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        private bool LoadAddinDeploySettings() {
            if (this.AddinDeploySettings != null) {
                return true;
            }
            // A constructor never yields null, so once created this always reports true.
            this.AddinDeploySettings = new AddinDeploySettings(m_Context.AppId);
            return this.AddinDeploySettings != null;
        }

        /// <summary>
        /// ファイル上に存在するタイプ別製品関連を集めます。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        private bool RetrieveInstalledAddins() {
            if (this.InstalledAddins != null) {
                return true;
            }
            // A null list from the tool counts as failure. A non-null list is cached.
            this.InstalledAddins = CustomAddinTool.FindAddins(m_Context.AppId);
            return this.InstalledAddins != null;
        }

        /// <summary>
        /// システム領域のタイプ別製品関連を集めます。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        private bool RetrieveSystemAddinInfos() {
            // Cached after the first successful call.
            if (this.SystemAddinInfos != null) {
                return true;
            }
            BusinessEntityResult<List<BECommonAddinInfo>> resultAddinInfos =
                new BCCommonSystem().GetAddinInfos();
            // A failed registry lookup is error 400.
            if (resultAddinInfos.Status == BusinessStatus.Failure) {
                this.BusinessResult.ErrorCode = this.MethodCode + "400";
                this.BusinessResult.ErrorMessage = "システム領域の登録されているアドイン情報の取得に失敗しました。";
                this.BusinessResult.InnerResult = resultAddinInfos;
                return false;
            }
            this.SystemAddinInfos = resultAddinInfos.Target;
            return this.SystemAddinInfos != null;
        }

        /// <summary>
        /// 物理的リソースが存在し有効なタイプ別製品関連情報を検索します。
        /// </summary>
        /// <returns>有効なアドイン情報の一覧。</returns>
        private IEnumerable<BECommonAddinInfo> FindValidAddinWithData() {
            List<BECommonAddinInfo> beValidAddins = new List<BECommonAddinInfo>();
            // Candidates are system-registered add-ins that are Enabled and declare a data
            // version.
            foreach (BECommonAddinInfo beSystemAddin in
                    this.SystemAddinInfos.Where(x => !string.IsNullOrEmpty(x.DataVersion))
                                         .Where(x => x.Status == AddinStatus.Enabled)) {
                // The expected version comes first from an enabled deploy-settings item. The
                // installed program info is used only when no such item exists.
                AddinDeployItem beDeployItem = this.AddinDeploySettings.GetItem(
                        beSystemAddin.Id, AddinDeployStatus.Enabled);
                string dataVersion = string.Empty;
                if (beDeployItem != null) {
                    dataVersion = beDeployItem.DataVersion;
                }
                else {
                    AddinProgramInfo beInstalledAddin = this.InstalledAddins.Find(
                                delegate (AddinProgramInfo x) { return x.Id == beSystemAddin.Id; });
                    if (beInstalledAddin != null) {
                        dataVersion = beInstalledAddin.DataVersion;
                    }
                }
                // An add-in is kept only when its registered version equals the expected one.
                // Registered 1.2 against an installed 1.1 is skipped, and so is an add-in with no
                // expected version at all.
                if (!string.IsNullOrEmpty(dataVersion) && 
                    VersionSettings.Compare(beSystemAddin.DataVersion, dataVersion) == 0) {
                    beValidAddins.Add(beSystemAddin);
                }
            }
            return beValidAddins;
        }

        /// <summary>
        /// データ領域に対するアドイン情報を作成します。
        /// </summary>
        /// <param name="beAddinInfo">タイプ別製品関連情報。</param>
        /// <param name="dataArea">データ領域名。</param>
        /// <returns>タイプ別製品関連情報。</returns>
        private bool CreateDataAreaAddinInfo(BECommonAddinInfo beAddinInfo, string dataArea) {
            // Builds the registration row from the system add-in's id and data version.
            BECommonDataAreaAddin beDataAreaAddin = new BECommonDataAreaAddin();
            beDataAreaAddin.DataAreaName = dataArea;
            beDataAreaAddin.AddinId = beAddinInfo.Id;
            beDataAreaAddin.DataVersion = beAddinInfo.DataVersion;
            return this.CreateDataAreaAddinInfo(beDataAreaAddin);
        }

        /// <summary>
        /// データ領域に対するアドイン情報を作成します。
        /// </summary>
        public bool CreateDataAreaAddinInfo(BECommonDataAreaAddin beDataAreaAddin) {
			// Anything other than exactly one inserted row is error 401.
			if (m_DataAccess.InsertAddin(m_Context.AppId, beDataAreaAddin) != 1) {
                this.BusinessResult.ErrorCode = this.MethodCode + "401";
                this.BusinessResult.ErrorMessage = string.Format(
                    "データ領域 '{0}' に対するのアドイン情報 '{1}' の作成に失敗しました。",
                    beDataAreaAddin.DataAreaName, beDataAreaAddin.AddinId);
                return false;
            }
            return true;
        }

        /// <summary>
        /// データ領域に対するアドイン情報を更新します。
        /// </summary>
        /// <param name="beAddinInfo">タイプ別製品関連情報。</param>
        /// <param name="beDataAreaAddin">データ領域アドイン情報。</param>
        /// <returns>true:成功/false:失敗。</returns>
        private bool UpdateDataAreaAddinInfo(BECommonAddinInfo beAddinInfo, BECommonDataAreaAddin beDataAreaAddin) {
            // The row's version is overwritten before the update, so the caller's entity shows the
            // new version even if the update fails.
            beDataAreaAddin.DataVersion = beAddinInfo.DataVersion;
			// Anything other than exactly one updated row is error 402.
			if (m_DataAccess.UpdateAddin(m_Context.AppId, beDataAreaAddin) != 1) {
                this.BusinessResult.ErrorCode = this.MethodCode + "402";
                this.BusinessResult.ErrorMessage = string.Format(
                    "データ領域 '{0}' に対するのアドイン情報 '{1}' の更新に失敗しました。",
                    beDataAreaAddin.DataAreaName, beDataAreaAddin.AddinId);
                return false;
            }
            return true;
        }

        /// <summary>
        /// データ領域をコンバートします。
        /// </summary>
        /// <param name="completeStatus">コンバート成功後のステータス。</param>
        /// <param name="dbStateCheckRequired">true:接続可能か否かのチェックあり/false:接続可能か否かのチェックなし(常に接続できるものとする)。</param>
        /// <returns>true:コンバート成功/false:コンバート失敗。</returns>
        public bool ConvertDataArea(DataAreaStatus? completeStatus, bool dbStateCheckRequired) {
            // changed tracks whether the stored row must be written. When neither the version nor
            // the status moves, nothing is updated.
            bool changed = false;
            // Both the settings file and the target row are required. Missing either returns false
            // with no error code.
            if (!this.ReadVersionSettings() ||
                !this.RetrieveTargetDataArea()) {
                return false;
            }
            string dataArea = this.Source.Name;
            // A positive comparison means the application's area data version is newer than the
            // area's, for example 5.2 against a stored 5.1. Equal or older versions skip the
            // scripts.
            int convertStatus = VersionSettings.Compare(this.VersionSettings.AreaDataVersion, this.Source.DataVersion);
            if (0 < convertStatus) {
                if (dbStateCheckRequired) {
                    // 接続してはならない状態ならコンバートしません。
                    string databaseStateDescription;
                    // A database in a state that must not be opened is marked Converting with the
                    // 'not available' description. The transaction is committed at once, so this
                    // marking persists although the method fails with error 331.
                    if (BCCommonFactory.Instance.CreateBCDatabaseManagerInternal()
                        .GetDatabaseState_Internal(dataArea, out databaseStateDescription) != 0) {
                        this.Source.Status = DataAreaStatus.Converting;
                        this.Source.StatusDescription = NotAvailableDescription;
                        m_DataAccess.Update(Source);
                        m_Context.CommitTransaction();

                        StringBuilder errmsg = new StringBuilder();
                        errmsg.AppendFormat("データバージョンを更新するデータ領域 '{0}' は接続可能な状態ではありません。", dataArea);
                        if (!string.IsNullOrEmpty(databaseStateDescription)) {
                            errmsg.AppendLine();
                            errmsg.AppendFormat("現在のデータベース状態は '{0}' です。", databaseStateDescription);
                        }
                        errmsg.AppendLine();
                        errmsg.AppendLine();
                        errmsg.Append("このデータ領域は一時的に利用不可となります。");
                        errmsg.AppendLine();
                        errmsg.Append("復旧には、接続を回復してから、システムツールの『データ領域情報の再構築』を実行してください。");
                        this.BusinessResult.ErrorCode = this.MethodCode + "331";
                        this.BusinessResult.ErrorMessage = errmsg.ToString();
                        return false;
                    }
                }

                // スクリプトを実行します。
                if (!this.ExecuteScript("コンバート", "AreaConvert", this.Source.DataVersion,
					delegate() {
						// 製品固有のコンバートを実行します。
						var appConvert = DACommonDataArea.CreateBCAppConvert();
						// The application's own conversion runs after the catalogs, inside the
						// same transaction. An exception from it rolls the catalogs back as well.
						if (appConvert != null) {
							appConvert.OnConvertDataArea(this.Source, this.VersionSettings);
						}
					})) {
                    return false;
                }

                // ローカルデータベースガイドを更新して、UI系が再接続できるようにします。
                this.Source.LocalDbId = Guid.NewGuid();

                // コンバートが成功した場合には、データ領域情報のデータバージョンを更新します。
                this.Source.DataVersion = this.VersionSettings.AreaDataVersion;
                changed = true;
            }

            // コンバートが成功した場合には、データ領域情報のステータスを指定した値に更新します。
            if (completeStatus != null && completeStatus != Source.Status) {
                // A requested final status is applied only when it differs from the current one,
                // and it clears the status description.
                Source.Status = (DataAreaStatus)completeStatus;
                Source.StatusDescription = String.Empty;
                changed = true;
            }

			// Error 327 means the script changes were already committed but the row could not be
			// updated, so the stored version still shows the old value.
			if (changed && m_DataAccess.Update(Source) != 1) {
                this.BusinessResult.ErrorCode = this.MethodCode + "327";
                this.BusinessResult.ErrorMessage = string.Format(
                    "コンバートしたデータ領域 '{0}' に対するデータ領域情報の更新に失敗しました。",
                    this.Source.Name);
                return false;
            }
            return true;
        }

		/// <summary>
		/// 会社構成から同一系統のうち、アップグレードが完了していない領域を取得して再度コンバートします。
		/// </summary>
		/// <returns>データ領域情報のコンバートの成否。</returns>
		public bool ConvertDataAreaWithRecovery() {
			// ターゲットの会社構成IDを取得します。
			if (!this.ReadVersionSettings() ||
				!this.RetrieveTargetDataArea()) {
				return false;
			}
			// ExecuteScript reads the database name from SetupInfo.DataArea, so the loaded row is
			// placed there. SetupInfo itself must already be non-null.
			this.SetupInfo.DataArea = this.Source;
			// The chain id must be set before the chain list is fetched and cached.
			this.TargetCompanyChainId = this.Source.CompanyChainId;

			// 会社構成に属する領域を調べます。
			if (!this.RetrieveTargetChainedCompanies()) {
				return false;
			}

			// Only the other Valid members of the chain are examined, and the lowest data version
			// among them is found.
			IEnumerable<BECommonDataArea> beTargetCompanies = this.ChainedHealthyCompanies.Where(
					delegate (BECommonDataArea comp) { return comp.Name != this.Source.Name; }
			);
			string minVersion = null;
			foreach (BECommonDataArea beComp in beTargetCompanies) {
				if (minVersion == null) {
					minVersion = beComp.DataVersion;
				}
				else if (VersionSettings.Compare(beComp.DataVersion, minVersion) < 0) {
					minVersion = beComp.DataVersion;
				}
			}
			bool success = true;
			bool convertRequired = false;
			// Conversion is retried only when this area is alone in its chain, or when every other
			// member has already reached the current version. If another member is behind, nothing
			// is done and true is returned.
			if (minVersion == null) {
				// 対象の領域が会社構成上に他に存在しない場合
				convertRequired = true;
			}
			else if (VersionSettings.Compare(minVersion, this.VersionSettings.AreaDataVersion) == 0) {
				// データ領域がバージョン相違無くコンバートできている場合
				convertRequired = true;
			}
			if (convertRequired) {
				// This recovery path asks for no status change and no database-state check.
				success = this.ConvertDataArea(null, false);
			}
			return success;
		}

		/// <summary>
		/// スクリプトを実行します。
		/// </summary>
		/// <param name="verbMessage">作成またはコンバート。</param>
		/// <param name="targetOperation">スクリプト実行対象の操作名。null:すべて。</param>
		/// <param name="oldDataVersion">古いデータバージョン。null:<paramref name="targetOperation"/>を元に決定する。</param>
		/// <returns>true:成功/false:失敗。</returns>
		private bool ExecuteScript(string verbMessage, string targetOperation, string oldDataVersion, Action appConvert) {
			// A new database manager is used for each call. It is shared by the script runs and by
			// the schema cache.
			BCDatabaseManager bcDbManager = new BCDatabaseManager();
			string dataArea = this.SetupInfo.DataArea.Name;
			string appConfigPath = BCCommonSystemMethodContext.FindAppConfigDirectory(null, m_Context.AppId);
			bool scriptsSucceeded = false;
			// Schema caching is on for these catalogs. scriptsSucceeded is needed because
			// DataAreaTransactionScope returns nothing; it stays false when the delegate fails or
			// throws.
			this.DataAreaTransactionScope(bcDbManager, dataArea, true,
			delegate() {
				// The table catalog is resolved under the application's config directory. It runs
				// from oldDataVersion up to the current area data version.
				string resourcePath = Path.Combine(appConfigPath, this.SetupInfo.TableCatalogFile);
				string newDataVersion = this.VersionSettings.AreaDataVersion;
				// Errors are 324 for the table catalog and 325 for the initial-data catalog, each
				// with the database manager's result attached.
				BusinessResult result = bcDbManager.ExecuteScriptFiles_Internal(dataArea, resourcePath, oldDataVersion, newDataVersion);
				if (result.Status == BusinessStatus.Failure) {
					this.BusinessResult.ErrorCode = this.MethodCode + "324";
					this.BusinessResult.ErrorMessage = string.Format("データ領域のテーブルを{0}するためのカタログファイル '{1}' の実行に失敗しました。", verbMessage, resourcePath);
					this.BusinessResult.InnerResult = result;
					return false;
				}
				// 初期テーブルが記載されたカタログはオプションです。
				if (!string.IsNullOrEmpty(this.SetupInfo.InitialDataCatalogFile)) {
					resourcePath = Path.Combine(appConfigPath, this.SetupInfo.InitialDataCatalogFile);
					// With an operation filter, the initial-data catalog runs the '.InitialData'
					// variant, so 'AreaConvert' becomes 'AreaConvert.InitialData'. With null,
					// every operation runs.
					if (!string.IsNullOrEmpty(targetOperation)) {
						targetOperation += ".InitialData";
					}
					result = bcDbManager.ExecuteScriptFilesByOperation_Internal(dataArea, resourcePath, oldDataVersion, newDataVersion, targetOperation);
					if (result.Status == BusinessStatus.Failure) {
						this.BusinessResult.ErrorCode = this.MethodCode + "325";
						this.BusinessResult.ErrorMessage = string.Format("データ領域のデータを{0}するためのカタログファイル '{1}' の実行に失敗しました。", verbMessage, resourcePath);
						this.BusinessResult.InnerResult = result;
						return false;
					}
				}
				if (appConvert != null) {
					appConvert();
				}
				scriptsSucceeded = true;
				return true;
			});
			return scriptsSucceeded;
		}

        /// <summary>
        /// 物理的リソースが存在するタイプ別製品関連情報をコンバートする。
        /// </summary>
        /// <returns>true:成功、false:失敗。</returns>
        public bool ConvertAddins() {
            // Skipped with success unless SetupInfo enables add-in data conversion and the
            // application has add-in programs or packages.
            if (!this.SetupInfo.AddinDataConvert || !CustomAddinTool.ExistsProgramOrPackage(m_Context.AppId)) {
                return true;
            }
            if (!this.CollectAddinConditions()) {
                return false;
            }
            // 有効かつデータバージョンが期待どおりで、ファイルが存在する状態のアドインIDを調べます。
            IEnumerable<BECommonAddinInfo> beSystemAddins = this.FindValidAddinWithData();
            if (beSystemAddins.Any()) {
                BCDatabaseManager bcDbManager = new BCDatabaseManager();
                string dataArea = this.TargetName;
                // The area's existing add-in rows are read once. Each valid add-in is matched to
                // its row by id, and an add-in without a row is created.
                List<BECommonDataAreaAddin> beDataAreaAddins = 
					m_DataAccess.SelectAddins(m_Context.AppId, dataArea, true);
                foreach (BECommonAddinInfo beAddinInfo in beSystemAddins) {
                    BECommonDataAreaAddin beDataAreaAddin = beDataAreaAddins.FirstOrDefault(x => x.AddinId == beAddinInfo.Id);
                    // Conversion stops at the first add-in that fails.
                    if (!this.ConvertAddin(bcDbManager, beAddinInfo, dataArea, beDataAreaAddin)) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 物理的リソースが存在するタイプ別製品関連情報をコンバートする。
        /// </summary>
        /// <returns>true:成功、false:失敗。</returns>
        /// <remarks>
        /// カタログ実行に成功し、情報テーブルの更新に失敗した場合、リカバリ処理により、
        /// 再度データ領域情報を削除してデータ領域を作成し直します。
        /// 再作成時にこのメソッドが呼び出されてアドイン上のテーブルが作成されます。
        /// </remarks>
        private bool ConvertAddin(BCDatabaseManager bcDbManager, BECommonAddinInfo beAddinInfo, string dataArea, BECommonDataAreaAddin beDataAreaAddin) {
            // convertResult follows the sign convention of VersionSettings.Compare. Only a
            // positive value runs any script.
            int convertResult = 0;
            string verbMessage;
            string oldDataVersion = null;
            string newDataVersion = beAddinInfo.DataVersion;
            // A missing registration row counts as 'newer' with no old version, so the add-in's
            // catalogs run as a creation.
            if (beDataAreaAddin == null) {
                convertResult = 1;
                verbMessage = "作成";
            }
            else {
                // With a row, scripts run only when the system's version is newer. System 1.2
                // against area 1.1 updates from 1.1 to 1.2, while equal versions do nothing.
                convertResult = VersionSettings.Compare(beAddinInfo.DataVersion, beDataAreaAddin.DataVersion);
                verbMessage = "更新";
                oldDataVersion = beDataAreaAddin.DataVersion;
            }
            if (0 < convertResult) {
                // スクリプトを実行します。
                if (!this.ExecuteAddinScript(verbMessage, bcDbManager, dataArea, beAddinInfo.Id, oldDataVersion, newDataVersion)) {
                    return false;
                }

                // 実行が成功し情報テーブルの更新に失敗した場合には、リカバリ処理により復旧されます。
                bool result = false;
                // The registration row is created or updated only after its scripts have been
                // committed.
                if (beDataAreaAddin == null) {
                    result = this.CreateDataAreaAddinInfo(beAddinInfo, dataArea);
                }
                else {
                    result = this.UpdateDataAreaAddinInfo(beAddinInfo, beDataAreaAddin);
                }
                if (!result) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// タイプ別製品関連用のカタログスクリプトを実行します。
        /// </summary>
        /// <param name="verbMessage">作成またはコンバート。</param>
        /// <param name="bcDbManager">データベースマネージャービジネスコンポーネント。</param>
        /// <param name="dataArea">データ領域名。</param>
        /// <param name="addinId">カタログスクリプトの実行される製品。</param>
        /// <param name="oldDataVersion">古いデータバージョン。</param>
        /// <param name="newDataVersion">新しいデータバージョン。</param>
        /// <returns>true:成功/false:失敗。</returns>
        private bool ExecuteAddinScript(string verbMessage, BCDatabaseManager bcDbManager,
                string dataArea, string addinId, string oldDataVersion, string newDataVersion) {
            BusinessResult scriptResult;
			// Add-in catalogs run without schema caching.
			bool schemaCache = false;
			bool addinScriptsSucceeded = false;
			// Deploy settings are read fresh on every call rather than taken from the cached
			// AddinDeploySettings.
			AddinDeploySettings deploySettings = new AddinDeploySettings(m_Context.AppId);
			this.DataAreaTransactionScope(bcDbManager, dataArea, schemaCache,
			delegate() {
				string resourcePath = CustomAddinTool.GetAddinScriptCatalogPath(
						m_Context.AppId, addinId, CustomScriptCatalogType.Schema, deploySettings);
				// The schema catalog and then the data catalog each run only when their file
				// exists, so an add-in with neither file still counts as success. Their errors are
				// 403 and 404.
				if (File.Exists(resourcePath)) {
					scriptResult = bcDbManager.ExecuteScriptFiles_Internal(dataArea, resourcePath, oldDataVersion, newDataVersion);
					if (scriptResult.Status == BusinessStatus.Failure) {
						this.BusinessResult.ErrorCode = this.MethodCode + "403";
						this.BusinessResult.ErrorMessage = string.Format("データ領域のアドインテーブルを{0}するためのカタログファイル '{1}' の実行に失敗しました。", verbMessage, resourcePath);
						this.BusinessResult.InnerResult = scriptResult;
						return false;
					}
				}
				resourcePath = CustomAddinTool.GetAddinScriptCatalogPath(
						m_Context.AppId, addinId, CustomScriptCatalogType.Data, deploySettings);
				if (File.Exists(resourcePath)) {
					scriptResult = bcDbManager.ExecuteScriptFiles_Internal(dataArea, resourcePath, oldDataVersion, newDataVersion);
					if (scriptResult.Status == BusinessStatus.Failure) {
						this.BusinessResult.ErrorCode = this.MethodCode + "404";
						this.BusinessResult.ErrorMessage = string.Format("データ領域のアドインデータを{0}するためのカタログファイル '{1}' の実行に失敗しました。", verbMessage, resourcePath);
						this.BusinessResult.InnerResult = scriptResult;
						return false;
					}
				}
				addinScriptsSucceeded = true;
				return true;
			});
			return addinScriptsSucceeded;
        }

		/// <summary>
		/// 領域切換えを行わずにスクリプトを実行させます。
		/// </summary>
		/// <param name="executeScripts">スクリプト実行処理。</param>
		private void DataAreaTransactionScope(BCDatabaseManager bcDbManager, string dataArea, bool schemaCache, Func<bool> executeScripts) {
			bool success = false;
			try {
				// Opens a system-level session, switches it to the data area's database and begins
				// a transaction, all before the delegate runs.
				m_Context.OpenSystemSession();
				m_Context.ChangeDatabase(dataArea);
                m_Context.BeginTransaction();
				if (schemaCache) {
                    bcDbManager.LoadSchemaToCache_Internal();
				}
                success = executeScripts();
			}
			finally {
				// The schema cache is cleared even when the delegate throws.
				if (schemaCache) {
					bcDbManager.ClearSchemaCache_Internal();
				}
                // Commits only when the delegate returned true. A false return or an exception
                // rolls back, and the session is always closed.
                if (success) {
                    m_Context.CommitTransaction();
                }
                else {
                    m_Context.RollbackTransaction();
                }
                m_Context.CloseSession();
			}
		}

        #region 領域ユーザー

        /// <summary>
        /// 領域ユーザーを作成します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool CreateAreaUsers() {
            // システム管理者一覧を領域ユーザーとして追加します。
            IBCCommonSystemUserInternal bcSysUser = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal();
            // Searches application administrators, excluding built-in users. Error 326 is set when
            // that search fails.
            BCCommonAreaUser bcAreaUser = new BCCommonAreaUser();
            BECommonSystemUserCondition condAdmins = new BECommonSystemUserCondition();
            condAdmins.AppUserRequired = true;
            condAdmins.AppId = m_Context.AppId;
            condAdmins.AppUserLevel = SystemUserLevel.AppAdmin;
            condAdmins.IgnoreBuiltinUsers = true;
            BusinessEntityResult<List<BECommonSystemUser>> resultAdmins = bcSysUser.Find_Internal(condAdmins);
            if (resultAdmins.Status == BusinessStatus.Failure) {
                this.BusinessResult.ErrorCode = this.MethodCode + "326";
                this.BusinessResult.ErrorMessage = "データ領域に領域ユーザーを追加するためのシステム管理者の検索に失敗しました。";
                this.BusinessResult.InnerResult = resultAdmins;
                return false;
            }

            string dataArea = this.SetupInfo.DataArea.Name;
            // SystemInfo must have been filled by CreateDataArea in this context.
            bool crossArea = (this.SystemInfo.SystemAdminAuthority == SystemAdminAuthority.CrossArea);
            List<BECommonSystemUser> beSysAdmins = resultAdmins.Target;
            if (0 < beSysAdmins.Count) {
                List<BECommonAreaUser> beAreaUsers = new List<BECommonAreaUser>();
                beSysAdmins.ForEach(delegate(BECommonSystemUser beAdminUser) {
                    beAreaUsers.Add(BECommonAreaUser.FromSystemUser(beAdminUser));
                });
                // Administrators are added to the new area only when system administrators have
                // cross-area authority.
                if (crossArea) {
                    bcAreaUser.CreateAdmins_Internal(dataArea, beAreaUsers);
                }
            }

            BECommonSystemUser logOnUser = bcSysUser.GetLogOnUser_Internal();
            // The logged-on user is added separately when they are a plain user or when authority
            // is not cross-area. In those cases the administrator step above does not include
            // them.
            if (logOnUser.AppUserLevel == SystemUserLevel.User || !crossArea) {
                bcAreaUser.Create_Internal(dataArea, BECommonAreaUser.FromSystemUser(logOnUser));
            }
            // Synchronizes the area-user cache for the new area. The method returns true once the
            // administrator search has succeeded.
            BCCommonFactory.Instance.CreateBCCommonDataAreaUserCache()
                .SynchronizeDataArea(dataArea, true, true);

            return true;
        }

        /// <summary>
        /// 領域ユーザーの情報の状態を適切に戻します。
        /// </summary>
        /// <param name="dataArea">データ領域名。</param>
        /// <param name="asAreaAdmin">true:強制的に利用者を領域管理者とする/false:システム管理者から補正する。</param>
        /// <returns>true:成功/false:失敗。</returns>
        public bool CorrectAreaUsers(string dataArea, bool asAreaAdmin) {
            // With asAreaAdmin, the logged-on user's id is passed to the correction; otherwise
            // null is passed.
            string logOnUserId = null;
            if (asAreaAdmin) {
                logOnUserId = m_Context.LogOnUserId;
            }
            bool success = new BCCommonAreaUser().CorrectAllUsers_Internal(dataArea, logOnUserId);
            if (!success) {
                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                this.BusinessResult.ErrorMessage = string.Format("データ領域 '{0}' に対する領域ユーザーを調整できませんでした。", dataArea);
            }
            return success;
        }

        #endregion // 領域ユーザー

        /// <summary>
        /// データ領域情報を更新します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool Modify() {
            // Target's unit, collation, local database id and status are overwritten from Source,
            // so callers can change company fields but not these system-managed ones. Source must
            // be loaded first.
            this.Target.UnitId = m_Context.UnitId;
            this.Target.Collation = this.Source.Collation;
            this.Target.LocalDbId = this.Source.LocalDbId;
            this.Target.Status = this.Source.Status;
            if (Source.Status != DataAreaStatus.Valid) {
                // 正常以外の状態では、常にロック情報を再設定させます。
                this.Target.CompanyInt5 = this.Source.CompanyInt5;
            }
            // The update's row count is not checked.
            m_DataAccess.Update(this.Target);
            return true;
        }

        /// <summary>
        /// データ領域を削除します。
        /// </summary>
        /// <param name="ignoreErasureLock">true:領域削除制限設定を無視して削除/false:領域削除制限設定を尊重して削除。</param>
        /// <returns>true:成功/false:失敗。</returns>
        public bool EraseDataArea(bool ignoreErasureLock) {
            // 利用中箇所を開放します。
            this.CleanupDataArea(ignoreErasureLock);
            // Locks, profiles, plugin references and the user cache are cleared before the
            // database is dropped.
            BCDatabaseManager bcDbManager = new BCDatabaseManager();
            // A database that is already gone is not an error, so a repeated erase goes on to the
            // local guide.
            if (bcDbManager.ExistDatabase_Internal(this.TargetName)) {
                BusinessResult dropResult = bcDbManager.DropDatabase_Internal(this.TargetName);
                if (dropResult.Status == BusinessStatus.Failure) {
                    // 削除に失敗したらエラーにします。
                    if (dropResult.ErrorCode == "BCDBM310303") {
                        this.BusinessResult.ErrorCode = this.MethodCode + "500";
                        this.BusinessResult.ErrorMessage = string.Format("他のユーザーによって使用中のため、データ領域 '{0}' を削除することができません。", this.TargetName);
                    } else {
                        this.BusinessResult.ErrorCode = this.MethodCode + "510";
                        this.BusinessResult.ErrorMessage = string.Format("データ領域 '{0}' の削除に失敗しました。", this.TargetName);
                    }
                    this.BusinessResult.InnerResult = dropResult;
                    return false;
                }
            }

            // ローカルデータベースガイド(接続先情報を保持したローカルファイル) を削除します。
            LocalDatabase localDbGuide = new LocalDatabase();
            // The local guide is removed only after the drop has succeeded or was not needed.
            localDbGuide.DropDatabase(this.TargetName);
            return true;
        }

        /// <summary>
        /// データベースを削除し、データ領域情報の状態を「削除中」にセットする。
        /// </summary>
        /// <param name="database">データ領域名。</param>
        /// <returns></returns>
        public bool DropDatabaseAndSetStatusErasing(string database) {
            // The name is checked before anything changes. An invalid name throws instead of
            // returning false.
            if (!BECommonDataArea.ValidateName(database, false, null)) {
                throw new TormetoBCException("削除対象のデータ領域名の書式が正しくありません。");
            }
            // The row is marked Erasing, with a description naming the application, before the
            // drop. The marking therefore stays when the drop fails or the database was already
            // gone.
            m_DataAccess.UpdateStatusAndStatusDescription(database, DataAreaStatus.Erasing, m_Context.AppId + "から削除");
            IBCDatabaseManagerInternal bcDbMng = BCCommonFactory.Instance.CreateBCDatabaseManagerInternal();
            if (!bcDbMng.ExistDatabase_Internal(database)) {
                return true;
            }
            BusinessResult dropResult = bcDbMng.DropDatabase_Internal(database);
            if (dropResult.Status == BusinessStatus.Success) {
                return true;
            }
            // Uses the same mapping of drop errors to 500 and 510 as EraseDataArea.
            if (dropResult.ErrorCode == "BCDBM310303") {
                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                this.BusinessResult.ErrorMessage = "他のユーザーによって使用中のため、データ領域 '" + database + "' を削除することができません。";
            } else {
                this.BusinessResult.ErrorCode = this.MethodCode + "510";
                this.BusinessResult.ErrorMessage = "データ領域 '" + database + "' の削除に失敗しました。";
            }
            this.BusinessResult.InnerResult = dropResult;
            return false;
        }

        /// <summary>
        /// データ領域を使用しているすべてを解除します。
        /// </summary>
        /// <param name="ignoreErasureLock">true:領域削除制限設定を無視して削除/false:領域削除制限設定を尊重して削除。</param>
        /// <remarks>
        /// データ領域を削除する際には、これらを解除しなければなりません。
        /// </remarks>
        private void CleanupDataArea(bool ignoreErasureLock) {
            // 領域排他ロックルールを削除します。
            new BCExclusiveProcess().Cleanup_Internal(null, this.TargetName, ignoreErasureLock);

            // コマンドパラメータプロファイルを削除します。
            BECommonUserProfileCondition beProfileCondition = new BECommonUserProfileCondition();
            // User profiles are cleaned by data area.
            beProfileCondition.DataArea = this.TargetName;
            new BCCommonUserProfile().Cleanup_Internal(beProfileCondition);

            // 製品領域でデータ領域に対する参照が存在する場合クリアします。
            foreach (IBCAppDataAreaReferencePlugin plugin in DACommonDataArea.CreateBCAppDataAreaReference()) {
                // Each reference plugin clears the application's references to the area. Null
                // entries in the plugin list are skipped.
                if (plugin != null) {
                    plugin.OnCleanupDataAreaReference(this.TargetName);
                }
            }

            // 領域ユーザーキャッシュを削除します。
            BCCommonFactory.Instance.CreateBCCommonDataAreaUserCacheInternal()
                .EraseDataArea_Internal(this.TargetName);
        }

        /// <summary>
        /// 製品の追加データ情報を削除します。
        /// </summary>
        /// <returns>true:成功/false;失敗。</returns>
        public bool EraseExtendDataArea() {
            IBCAppDataAreaErasurePlugin plugin = DACommonDataArea.CreateBCAppDataAreaErasure();
            // データ領域に対応する追加データ領域をクリアする機能のプラグイン、を調べます。
            if (plugin != null) {
                // A plugin Failure is error 511. Without a plugin there is nothing to erase, and
                // the method succeeds.
                BusinessResult result = plugin.OnEraseExtendDataArea(this.TargetName);
                if (result.Status == BusinessStatus.Failure) {
                    this.BusinessResult.ErrorCode = this.MethodCode + "511";
                    this.BusinessResult.ErrorMessage = string.Format(
                        "データ領域 '{0}' に対応する製品固有の追加データ領域の削除に失敗しました。",
                        this.TargetName);
                    this.BusinessResult.InnerResult = result;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// データ領域を削除します。
        /// </summary>
        /// <returns>true:成功/false:失敗。</returns>
        public bool Erase() {
            // 管理情報を削除します。
            m_DataAccess.DeleteAddins(this.TargetName);
            // Add-in rows are deleted before the data-area row itself. Neither row count is
            // checked.
            m_DataAccess.Delete(this.TargetName);
            return true;
        }

        /// <summary>
        /// 緊急削除します。
        /// </summary>
        /// <param name="resultWhenTransactionTimeouted">失敗時の事由が因子有りの場合にセットされます。</param>
        public bool EraseInEmergency(out BusinessResult resultWhenTransactionTimeouted) {
            BCCommonSession bcSession = new BCCommonSession();
            // Lists every session on the server, then keeps only those logged on to the target
            // area.
            List<BECommonLogOnInfo> beOnLines = bcSession.FindAll_Internal(null);
            resultWhenTransactionTimeouted = new BusinessResult();
            // Only sessions logged on to the target area are cleaned up.
            foreach (var pair in beOnLines
                .Where(session => session.DataArea ==  this.TargetName)
                .Select(session => new{ session.LogOnId, session.DataArea})) {
                //system.DropDatabaseの後に、データ領域情報のステータスを削除中に変更しているが、ログオフをStetement経由でやらないと動かない。
                BusinessResult cleanResult = bcSession.Cleanup(pair.LogOnId);
                if (cleanResult.Status == BusinessStatus.Failure) {
                    // A failure caused by a transaction timeout stops the erase and hands that
                    // result to the caller. Any other cleanup failure is ignored, and the loop
                    // continues.
                    if (cleanResult.ErrorCodeInfo.IsTransactionTimeouted){
                        resultWhenTransactionTimeouted = cleanResult;
                        return false;
                    }
                }
            }
            // Then the area's locks, profiles, plugin references and user cache are cleared and
            // its records deleted. The database itself is not dropped here.
            CleanupDataArea(false);
            return this.Erase();
        }

        /// <summary>
        /// データ領域の条件に一致したデータを取得します。
        /// </summary>
        /// <param name="ignoreAppUserLevel">利用者区分の影響を無視するか否か/true:無視する/false:無視しない。</param>
        /// <returns>データ領域情報の一覧。</returns>
        public List<BECommonDataArea> Find(bool ignoreAppUserLevel) {
            // Reads the unit's rows with the Condition filter and no lock.
            List<BECommonDataArea> beResults = m_DataAccess.Select(m_Context.UnitId, this.Condition, false);

            // 領域管理者と一般利用者の筐体全域での制限設定があればそれを使用します。
            if (ignoreAppUserLevel) {
                return beResults;
            }
            BECommonSystemUser logOnUser =
                BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();
            // Only an application administrator whose system grants cross-area authority sees
            // every row. Everyone else gets the areas the session component lists as available to
            // them.
            bool poweredByAll = (logOnUser != null) && (logOnUser.AppUserLevel == SystemUserLevel.AppAdmin);
            if (poweredByAll) {
                poweredByAll = (BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetSystemAdminAuthority_Internal() == SystemAdminAuthority.CrossArea);
            }
            if (poweredByAll) {
                return beResults;
            }

            return BCCommonFactory.Instance.CreateBCCommonSessionInternal()
                .FindAvailableDataAreas_Internal(m_Context.LogOnUserId, beResults);
        }

        /// <summary>
        /// lurkデータベース上のデータ領域一覧を取得します。
        /// </summary>
        /// <returns></returns>
        ///<remarks>
        /// データベースの情報で データ領域情報を再構成して表示します。
        /// データ領域情報に存在しないのデータ領域は名称とコードだけの画面   ※CompanyCode,CompanyName
        /// データ領域情報に存在するデータ領域は データ領域情報と同じ画面
        /// </remarks>
        public List<BECommonDataArea> FindByDatabase() {
            List<BECommonDataArea> dataAreaInfos = new List<BECommonDataArea>();
            IBCDatabaseManagerInternal dbManager = BCCommonFactory.Instance.CreateBCDatabaseManagerInternal();
            BusinessEntityResult<List<string>> result = dbManager.GetAllDatabases_Internal();
            var stateMap = dbManager.GetAllDatabaseStates_Internal();
            if (result.Status == BusinessStatus.Success) {
                List<string> allDatabases = result.Target;
                // Builds this unit's area-name prefix by generating the name for number 0 and
                // cutting off its last four characters, the numeric part.
                string areaNamePrefix = m_Context.Session.MakeDataAreaName(0);
                IBCAppDataAreaPlugin appPlugin = DACommonDataArea.CreateBCAppDataArea();
                areaNamePrefix = areaNamePrefix.Substring(0, areaNamePrefix.Length - SeqNumberLength);
                // Server databases starting with that prefix, ignoring case, are kept. Their
                // registered rows are fetched in one query.
                var databases = allDatabases.Where(db => db.StartsWith(areaNamePrefix, StringComparison.OrdinalIgnoreCase));
                List<BECommonDataArea> beDataAreas = GetByNames(databases);
                foreach (string database in databases) {
                    BECommonDataArea beDataArea = beDataAreas.Find(x => x.Name == database);
                    DataAreaStatus? originalStatus = null;
                    string originalStatusDescription = null;
                    // A database without a registered row is shown as an unknown company with
                    // status Other. A collation lookup that fails with DbException is ignored.
                    if (beDataArea == null) {
                        beDataArea = new BECommonDataArea();
                        beDataArea.Name = database;
                        beDataArea.UnitId = m_Context.UnitId;
                        beDataArea.CompanyCode = string.Empty;
                        beDataArea.CompanyName = "（不明）";
                        beDataArea.Status = DataAreaStatus.Other;
                        try {
                            BusinessResult<DatabaseCollationType> resultCollation = dbManager.GetDatabaseCollation(database);
                            if (resultCollation.Status == BusinessStatus.Success) {
                                beDataArea.Collation = resultCollation.BusinessValue;
                            }
                        }
                        catch (DbException) {
                        }
                    }
                    else {
                        // A registered row's status is remembered because the plugin below may
                        // overwrite it.
                        originalStatus = beDataArea.Status;
                        originalStatusDescription = beDataArea.StatusDescription;
                    }
                    int databaseState;
                    // A database in a non-zero state is listed with a '接続不可' description plus any
                    // state synopsis, and is never opened.
                    if (stateMap.TryGetValue(database, out databaseState) && databaseState != 0) {
                        // データベースの状態に応じた説明を表示するので、テナントの状態とは関係を切らした上で上書きします。
                        StringBuilder statusDescription = new StringBuilder();
                        string statusSynopsis = DADatabaseManager.TranslateStateDescription(databaseState, null);
                        statusDescription.Append("接続不可");
                        if (!string.IsNullOrEmpty(statusSynopsis)) {
                            statusDescription.AppendFormat("（{0}）", statusSynopsis);
                        }
                        beDataArea.StatusDescription = statusDescription.ToString();
                        dataAreaInfos.Add(beDataArea);
                        continue;
                    }
                    if (appPlugin != null) {
                        try {
                            // ChangeDatabase sits inside the outer try, so ChangeBackDatabase in
                            // the inner finally runs only after a successful switch. Any
                            // DbException leaves the entry with status Other.
                            m_Context.ChangeDatabase(database);
                            try {
                                appPlugin.OnMakeDataAreaInfo(beDataArea);
                                // After the plugin, a registered area gets back its stored status
                                // and description. An unregistered one is forced to Other whatever
                                // the plugin set.
                                if (originalStatus != null) {
                                    beDataArea.Status = (DataAreaStatus)originalStatus;
                                    beDataArea.StatusDescription = originalStatusDescription ?? string.Empty;
                                }
                                else {
                                    beDataArea.Status = DataAreaStatus.Other;
                                }
                            }
                            finally {
                                m_Context.ChangeBackDatabase();
                            }
                        }
                        catch (DbException) {
                            beDataArea.Status = DataAreaStatus.Other;
                        }
                    }
                    dataAreaInfos.Add(beDataArea);
                }
                IBCAppDataAreaFindPlugin plugin = DACommonDataArea.CreateBCAppDataAreaFind();
                if (plugin != null) {
                    // A find plugin may replace the whole list. When the database list cannot be
                    // read, an empty list is returned instead.
                    dataAreaInfos = plugin.OnFindDataAreas(dataAreaInfos);
                }
            }
            return dataAreaInfos;
        }

        /// <summary>
        /// lurkデータベース上のデータ領域一覧を取得します。
        // （旧解約委されている領域を除去）
        /// </summary>
        /// <returns></returns>
        public List<BECommonDataArea> FindByDatabase(string appid) {
            // Unlike the parameterless overload, this version works on the unit of another
            // application and calls no plugins.
            List<BECommonDataArea> dataAreaInfos = new List<BECommonDataArea>();
            // The unit comes from the given application id. An unknown application gets an empty
            // list.
            string unitId = BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetUnitId_Internal(appid);
            if (string.IsNullOrEmpty(unitId)) {
                return dataAreaInfos;
            }
            BusinessEntityResult<List<string>> result = BCCommonFactory.Instance.CreateBCDatabaseManager().GetAllDatabases_Internal();
            Dictionary<string, int> stateMap = BCCommonFactory.Instance.CreateBCDatabaseManagerInternal().GetAllDatabaseStates_Internal();
            if (result.Status == BusinessStatus.Failure) {
                return dataAreaInfos;
            }
            List<string> allDatabases = result.Target;
            // The prefix comes from that unit's legacy naming scheme, again with the last four
            // characters cut off.
            string areaNamePrefix = m_Context.Session.MakeLegacyDataAreaName(unitId);
            areaNamePrefix = areaNamePrefix.Substring(0, areaNamePrefix.Length - SeqNumberLength);
            var databases = allDatabases.Where(db => db.StartsWith(areaNamePrefix, StringComparison.OrdinalIgnoreCase));
            List<BECommonDataArea> beDataAreas = GetByNames(unitId, databases);
            foreach (string database in databases) {
                var beDataArea = beDataAreas.Find(x => x.Name == database);
                // Unregistered databases get placeholder entries. No collation is read for them,
                // and no plugin is called.
                if (beDataArea == null) {
                    beDataArea = new BECommonDataArea();
                    beDataArea.Name = database;
                    beDataArea.UnitId = unitId;
                    beDataArea.CompanyCode = string.Empty;
                    beDataArea.CompanyName = "（不明）";
                    beDataArea.Status = DataAreaStatus.Other;
                }
                int databaseState;
                if (stateMap.TryGetValue(database, out databaseState) && databaseState != 0) {
                    // データベースの状態に応じた説明を表示するので、テナントの状態とは関係を切らした上で上書きします。
                    StringBuilder statusDescription = new StringBuilder();
                    string statusSynopsis = DADatabaseManager.TranslateStateDescription(databaseState, null);
                    statusDescription.Append("接続不可");
                    if (!string.IsNullOrEmpty(statusSynopsis)) {
                        statusDescription.AppendFormat("（{0}）", statusSynopsis);
                    }
                    beDataArea.StatusDescription = statusDescription.ToString();
                    dataAreaInfos.Add(beDataArea);
                    continue;
                }
                else {
                    dataAreaInfos.Add(beDataArea);
                }
            }
            return dataAreaInfos;
        }

        /// <summary>
        /// 指定したデータ領域が存在するか否かを返します。
        /// </summary>
        /// <returns>指定したデータ領域が存在するか否か/true:存在する/false:存在しない。</returns>
        public bool Exists() {
            // True only when a registered row exists in this unit, its database exists on the
            // server and its status is Valid. GetByName already returns null when the database is
            // missing.
            BECommonDataArea beDataArea = this.GetByName(this.TargetName, false);
            if (beDataArea == null) {
                return false;
            }
            // サーバ内に存在するか否かも調べます。
            if (!new BCDatabaseManager().ExistDatabase_Internal(beDataArea.Name)) {
                return false;
            }
            return beDataArea.Status == DataAreaStatus.Valid;
        }

        /// <summary>
        /// 指定した会社コードが存在するか否かを返します。
        /// </summary>
        /// <returns>指定した会社コードが存在するか否か/true:存在する/false:存在しない。</returns>
        public bool ExistsCompany() {
            // Delegates the whole check to the data access, passing the unit, the target chain id
            // and the logged-on user.
            return m_DataAccess.ExistsCompany(m_Context.UnitId, this.TargetCompanyChainId, m_Context.LogOnUserId);
        }

        #region GetByName

        /// <summary>
        /// 指定したデータ領域情報を取得します。
        /// </summary>
        /// <param name="dataArea">データ領域名。</param>
        /// <param name="ignoreUnitId">任意の会社突合わせを許すか否か。</param>
        /// <returns>データ領域情報。</returns>
        /// <remarks>
        /// データベースは存在するが設定情報がない場合は、情報を合成して返します。
        /// データベースが存在しない場合は、nullを返します。
        /// データ領域名が文字型でnullまたは空文字列の場合は ArgumentNullExceptionをスローします。
        /// </remarks>
        public BECommonDataArea GetByName(string dataArea, bool ignoreUnitId = false) {
            // A null or empty name throws instead of returning null.
            if (string.IsNullOrEmpty(dataArea)) {
                throw new ArgumentNullException("dataArea");
            }
            // ignoreUnitId passes a null unit to the query, which the parameter describes as
            // allowing any unit.
            string unitId = ignoreUnitId ? null : m_Context.UnitId;
            BECommonDataArea beDataArea = m_DataAccess.SelectOne(unitId, dataArea, false);
            if (beDataArea == null) {
                return null;
            }
            // A row whose database is missing on the server is treated as not found.
            if (!BCCommonFactory.Instance.CreateBCDatabaseManager().ExistDatabase_Internal(beDataArea.Name)) {
                return null;
            }
            return beDataArea;
        }

        #endregion // GetByName

        #region GetByNames

        /// <summary>
        /// 指定したデータ領域情報の一覧を取得します。
        /// </summary>
        /// <param name="dataAreas">データ領域名。</param>
        /// <returns>データ領域情報の一覧。</returns>
        public List<BECommonDataArea> GetByNames(IEnumerable<string> dataAreas) {
            // Uses the context's unit.
            return this.GetByNames(m_Context.UnitId, dataAreas);
        }

        /// <summary>
        /// 指定したデータ領域情報の一覧を取得します。
        /// </summary>
        /// <param name="unitId">データセキュリティーID。</param>
        /// <param name="dataAreas">データ領域名。</param>
        /// <returns>データ領域情報の一覧。</returns>
        public List<BECommonDataArea> GetByNames(string unitId, IEnumerable<string> dataAreas) {
            // Reads every row of the unit and filters in memory by exact, case-sensitive name.
            // Names without a row are simply absent from the result.
            return
                m_DataAccess
                    .Select(unitId, null, false)
                    .Where(delegate(BECommonDataArea x) {
                        return dataAreas.Any(delegate(string y) { return (y == x.Name); });
                    })
                    .ToList();
        }

        #endregion // GetByNames

        #region GetAll

        /// <summary>
        /// データ領域情報と存在するデータベースを統合して一覧を作成します。
        /// </summary>
        /// <param name="status">データ領域のステータス。</param>
        /// <returns>データ領域情報の一覧。</returns>
		public List<BECommonDataArea> GetAll(DataAreaStatus? status) {
            // Uses the context's unit.
            return this.GetAll(status, m_Context.UnitId);
        }

        /// <summary>
        /// データ領域情報と存在するデータベースを統合して一覧を作成します。
        /// </summary>
        /// <param name="status">データ領域のステータス。</param>
        /// <param name="unitId">データセキュリティーID。</param>
        /// <returns>データ領域情報の一覧。</returns>
        public List<BECommonDataArea> GetAll(DataAreaStatus? status, string unitId) {
            // When the server's databases cannot be listed, the rows are returned unfiltered.
            List<string> existsDatabases = null;
            BusinessEntityResult<List<string>> result = BCCommonFactory.Instance.CreateBCDatabaseManager().GetAllDatabases_Internal();
            if (result.Status == BusinessStatus.Success) {
                existsDatabases = result.Target;
            }
            BECommonDataAreaCondition beCondition = new BECommonDataAreaCondition();
            beCondition.Status = status;
            List<BECommonDataArea> beDataAreas = m_DataAccess.Select(unitId, beCondition, false);
            if (existsDatabases != null) {
                // Otherwise, rows whose database is not on the server are dropped. Names are
                // compared case-sensitively.
                beDataAreas = beDataAreas.FindAll(delegate(BECommonDataArea beDataArea) {
                    return existsDatabases.Any(delegate(string db) { return (db == beDataArea.Name); });
                });
            }
            return beDataAreas;
        }

        #endregion // GetAll

        #region Addin

        /// <summary>
        /// アドインIDの一覧を取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID。</param>
        /// <param name="dataArea">データ領域。</param>
        public List<BECommonDataAreaAddin> FindAddins(string appId, string dataArea) {
            // A null appId falls back to the context's application.
            return m_DataAccess.SelectAddins(appId ?? m_Context.AppId, dataArea, false);
        }

        /// <summary>
        /// アドインIDの情報を削除します。
        /// </summary>
        /// <param name="dataArea">データ領域。</param>
        /// <param name="addinId">アドインID。</param>
        public bool ClearAddin(string dataArea, string addinId) {
            // Always returns true; the delete's result is not checked.
            m_DataAccess.DeleteAddin(dataArea, m_Context.AppId, addinId);
            return true;
        }

        #endregion // Addin

        #region FindLegacies

        /// <summary>
        /// 旧形式のデータ領域情報の一覧を取得します。
        /// </summary>
        /// <param name="unitId">データセキュリティーID。</param>
        /// <param name="status">データ領域のステータス。</param>
        public List<BECommonDataArea> FindLegacies(string unitId, DataAreaStatus? status) {
            // A null status sends a null condition to the query.
            if (string.IsNullOrEmpty(unitId)) {
                throw new ArgumentNullException("unitId");
            }
            BECommonDataAreaCondition beCondition = null;
            if (status != null) {
                beCondition = new BECommonDataAreaCondition{ Status = status };
            }
            return m_DataAccess.Select(unitId, beCondition, false);
        }

        #endregion // FindLegacies

		#region eDOC Server

        /// <summary>
        /// 作成されているeDOCデータ領域についてサーバー名を変更する。
        /// </summary>
        /// <param name="oldName">古いサーバー名</param>
        /// <param name="newName">新しいサーバー名</param>
        /// <returns>変更できた件数</returns>
        public int ChangeEDocServerName(string oldName, string newName) {
            // Both names are required. Empty values throw before any database work.
            int eDocAreaCounts = 0;

            if (string.IsNullOrEmpty(oldName)) {
                throw new TormetoBCException("古いeDOCサーバー名に null または 空の文字列 を指定することはできません。");
            }
            if (string.IsNullOrEmpty(newName)) {
                throw new TormetoBCException("新しいeDOCサーバー名に null または 空の文字列 を指定することはできません。");
            }

            // Without an eDOC server plugin, nothing happens and 0 is returned.
            IBCAppDataAreaEDocServerPlugin plugin = DACommonDataArea.CreateBCAppDataAreaEDocServer();
            if (plugin != null) {
                // The session is switched to the target area's database and a transaction is begun
                // before the plugin runs.
                m_Context.ChangeDatabase(this.TargetName);
                m_Context.BeginTransaction();
                try {
                    BusinessIntResult result = plugin.OnReplaceServerName(oldName, newName);
                    if (result.Status == BusinessStatus.Success) {
                        eDocAreaCounts = result.BusinessValue;
                    }
                    else {
                        this.BusinessResult.ErrorCode = this.MethodCode + "500";
                        this.BusinessResult.ErrorMessage =
                            string.Format("データ領域 '{0}' に含まれるeDOCサーバー名の変更に失敗しました。", this.TargetName);
                        this.BusinessResult.InnerResult = result;
                    }
                }
                finally {
                    // Commits, and logs the old and new names, only when at least one replacement
                    // was counted. Zero replacements, a failure result or an exception roll back.
                    // The database is switched back in every case.
                    if (0 < eDocAreaCounts) {
                        m_Context.CurrentOpLog.AddDetailValue("eDOCサーバー名", oldName, newName);
                        m_Context.CommitTransaction();
                    }
                    else {
                        m_Context.RollbackTransaction();
                    }
                    m_Context.ChangeBackDatabase();
                }
            }
            return eDocAreaCounts;
        }

        #endregion // eDOC Server

        #endregion // Public Methods

        #endregion // Methods

    }

    #endregion // BCCommonDataAreaMethodContext

}
