/*
 * Tracks exclusive-process records, which record which user and computer has which program open in
 * which data area. It checks them for conflicts, registers and deletes them, logs process start
 * and end, and lists them according to the caller's permissions. Every method reads the call
 * context captured when the instance is built and goes through one data-access object. The lock
 * configuration is loaded once per instance and cached for AcquireExclusive, Start and Find.
 * AcquireExclusive and Start need Target set first, End loads Source by TargetId, and EntryLog
 * reports Target in preference to Source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.ProgramLock;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 排他情報のメソッドコンテキスト
    /// </summary>
    internal class BCExclusiveProcessMethodContext : BCMethodContext
    {
        // BP実行コンテキスト
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        // データアクセス
        private DAExclusiveProcess m_DataAccess = DACommonFactory.Instance.CreateDAExclusiveProcess();

        // プログラムロック設定キャッシュ
        private ProgramLockConfig m_ProgramLockConfigCache;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BCExclusiveProcessMethodContext()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="result">業務戻り値</param>
        public BCExclusiveProcessMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// エンティティ名を返します
        /// </summary>
        public override string EntityName
        {
            get { return "排他制御処理"; }
        }

        /// <summary>
        /// 検索条件を取得または設定します
        /// </summary>
        public new BEExclusiveProcess Target
        {
            // The cast throws InvalidCastException if the base holds any other entity type; a null
            // base value comes back as null.
            get { return (BEExclusiveProcess)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// 対象データエリアを取得します
        /// </summary>
        public string TargetDataArea
        {
            // Start stores this value as the record's data area, and AcquireExclusive checks
            // conflicts against it, so both use the same area. Example: if Target.DataArea is null
            // or "", the log-on data area is used.
            get
            {
                // 対象情報の送信データエリア
                if ((this.Target != null) && (!string.IsNullOrEmpty(this.Target.DataArea)))
                {
                    return this.Target.DataArea;
                }
                
                // BPのデータエリア
                return m_Context.LogOnDataArea;
            }
        }

        /// <summary>
        /// 更新前情報を取得します
        /// </summary>
        public new BEExclusiveProcess Source
        {
            // Only End assigns this, with the record it loaded, which EntryLog then uses when
            // Target is null.
            get { return (BEExclusiveProcess)base.Source; }
            private set { base.Source = value; }
        }

        /// <summary>
        /// 競合情報を取得します
        /// </summary>
        public List<BEExclusiveProcess> ConflictedProcesses { get; private set; }

        /// <summary>
        /// 検索条件を取得または設定します
        /// </summary>
        public new BEExclusiveProcessCondition Condition
        {
            // The cast works like Target's: another condition type throws and null stays null.
            get { return (BEExclusiveProcessCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// 対象プログラムIDを取得または設定します
        /// </summary>
        public string TargetProgramId { get; set; }

        /// <summary>
        /// 対象プログラムの存在を確認します
        /// </summary>
        /// <returns>
        /// True：存在する、False：存在しない
        /// </returns>
        public bool ExistsProgram()
        {
            // A null or empty id returns false without looking in the program dictionary.
            if (string.IsNullOrEmpty(this.TargetProgramId))
            {
                return false;
            }

            return (ProgramDictionary.Find(this.TargetProgramId) != null);
        }

        /// <summary>
        /// 対象プログラムの情報を取得します
        /// </summary>
        /// <returns>プログラム情報</returns>
        public BEProgram GetProgram()
        {
            // Unlike ExistsProgram, this passes TargetProgramId to the dictionary even when it is
            // null or empty.
            return ProgramDictionary.Find(this.TargetProgramId);
        }

        /// <summary>
        /// ログオンセッションのコンピュータ名を取得します
        /// </summary>
        private string ComputerName
        {
            get
            {
                // The session's computer name is only the default. A "ComputerName" key in the
                // caller-id settings replaces it, and a null result becomes an empty string, so
                // stored and compared records never get null from here.
                string computerName = m_Context.Session.ComputerName;
                
                // 呼出しIDからの取得
                CallerIdSettings settings = CallerIdSettings.Parse(m_Context.Session.CallerId);
                if (settings.ContainsKey("ComputerName"))
                {
                    computerName = settings["ComputerName"];
                }

                return computerName ?? string.Empty;
            }
        }

        /// <summary>
        /// ログオンデータエリアの存在チェック
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        public bool IsLogOnDataAreaHealthy()
        {
            // ログオンデータエリア
            string targetDataArea = m_Context.LogOnDataArea;

            // ログオンしていない場合および、システム領域の利用者の場合は常にOK
            if (string.IsNullOrEmpty(targetDataArea) || BECommonDataArea.IsSystemAreaName(targetDataArea))
            {
                // Users who are not logged on, or who are in the system area, pass without a
                // query.
                return true;
            }

            // 存在チェック
            BusinessBoolResult boResult = BCCommonFactory.Instance.CreateBCCommonDataArea().Exists(targetDataArea);
            bool result = false;
            // Any status other than Normal leaves the result false, so a failed lookup counts as
            // an unhealthy area just as a missing one does.
            if (boResult.Status == BusinessStatus.Normal)
            {
                result = boResult.BusinessValue;
            }
            return result;
        }

        /// <summary>
        /// プログラムロック設定情報を取得します
        /// </summary>
        /// <returns>情報</returns>
        private ProgramLockConfig LoadProgramLockConfig()
        {
            // The first caller loads the config and later calls reuse it. A null load result is
            // not cached, so it would be loaded again on the next call.
            if (m_ProgramLockConfigCache == null)
            {
                m_ProgramLockConfigCache = m_DataAccess.LoadProgramLockConfig();
            }
            return m_ProgramLockConfigCache;
        }

        /// <summary>
        /// 排他を取得する
        /// </summary>
        /// <returns>
        /// True：取得成功、False：取得失敗（競合している）
        /// </returns>
        public bool AcquireExclusive()
        {
            // 排他制限の取得設定情報
            ProgramLockConfig config = this.LoadProgramLockConfig();
            // Target must already be set. A program id missing from the lock config raises a
            // business exception rather than returning false.
            LockProgram lockTarget = config.Find(this.Target.ProgramId);
            if (lockTarget == null)
            {
                // 指定されたプログラム情報 '{0}' が取得できません。
                throw new TormetoBCException(string.Format("指定されたプログラム情報 '{0}' が取得できません。", this.Target.ProgramId));
            }
            
            // 行ロックが有効でない場合はロック取得成功とする
            if (!lockTarget.LockCheck)
            {
                // On this early return ConflictedProcesses is not assigned, so it keeps whatever
                // an earlier call left in it, or null.
                return true;
            }

            // プログラム単位ロック対象情報
            List<BEExclusiveProcess> beConflictedProcesses = m_DataAccess.SelectAny(m_Context.UnitId, lockTarget, this.TargetDataArea);

            // プログラム単位ロックについて競合状態を補正する処理
            this.ConflictedProcesses = this.CorrectConflicts(lockTarget, beConflictedProcesses);

            // プログラム単位ロックで競合していなかった場合のみ続行
            if (this.ConflictedProcesses.Count == 0)
            {
                // 行ロック対象情報
                List<BEExclusiveProcess> beLockProcesses = m_DataAccess.SelectLocks(m_Context.UnitId, lockTarget, m_Context.LogOnUserId, this.ComputerName);
                
                // Row locks are checked only when the program-level check left no conflicts. Rows
                // are selected by unit, lock target, log-on user and computer name, and each row
                // that CheckExclusive rejects for the target data area is added as a conflict.
                foreach (BEExclusiveProcess beLockProcess in beLockProcesses)
                {
                    if (!lockTarget.CheckExclusive(beLockProcess, this.TargetDataArea))
                    {
                        // This appends to the list CorrectConflicts returned, which can be the
                        // same list object SelectAny produced.
                        ConflictedProcesses.Add(beLockProcess);
                    }
                }
            }

            // 利用者名、プログラム名をセット
            BCExclusiveProcessMethodContext.SetUserNames(this.ConflictedProcesses);
            // Names are filled in before returning so a caller can show who holds the lock. On an
            // empty list SetUserNames returns at once and SetProgramNames does nothing.
            BCExclusiveProcessMethodContext.SetProgramNames(this.ConflictedProcesses, config);

            // 取得結果を返す
            return (this.ConflictedProcesses.Count == 0);
        }

        /// <summary>
        /// ロック処理クライアントが同一画面を開いているために1件でも競合した場合に
        /// 競合情報の補正をかける処理
        /// </summary>
        /// <param name="beConflictedProcesses">情報</param>
        /// <param name="lockTarget">対象のロック情報</param>
        /// <returns>補正した後の情報</returns>
        private List<BEExclusiveProcess> CorrectConflicts(LockProgram lockTarget, List<BEExclusiveProcess> beConflictedProcesses)
        {
            // Both arguments are required, and an empty conflict list is accepted.
            if (lockTarget == null)
            {
                throw new ArgumentNullException("lockTarget");
            }
            if (beConflictedProcesses == null)
            {
                throw new ArgumentNullException("beConflictedProcesses");
            }

            // 通常プログラム以外は補正の対象外
            BEProgram targetProgram = ProgramDictionary.Find(lockTarget.Id);
            // Only programs of type Normal are corrected. An unknown program or any other type
            // returns the list unchanged.
            if (targetProgram == null || targetProgram.TargetType != ProgramTargetType.Normal)
            {
                return beConflictedProcesses;
            }

            CallerIdSettings settings = CallerIdSettings.Parse(m_Context.Session.CallerId);
            // Without a "ProgramId" key in the caller-id settings, there is no way to recognise
            // the caller's own records and the list is returned as is.
            if (settings.ContainsKey("ProgramId"))
            {
                string myProgramId = settings["ProgramId"];

                // 自PIDを除外する
                IEnumerable<BEExclusiveProcess> except1 = beConflictedProcesses.Where(p => p.AppId == m_Context.AppId && p.ProgramId == myProgramId && p.UserId == m_Context.LogOnUserId);

                // プログラム単位ロック解除後の再OPENの場合
                IEnumerable<BEExclusiveProcess> except1_1 = except1.Where(p => ((p.ProgramLockMode == ProgramLockMode.NoLock && p.DataAreaLockMode == DataAreaLockMode.AllArea)));
                // except1 holds the caller's own records: same app, same calling program id and
                // same log-on user. Of those, the ones with NoLock and AllArea are dropped
                // whatever their area. Start writes exactly these modes when the program locks all
                // programs and all areas, so reopening the same screen does not conflict with
                // itself.
                if (except1_1.Any())
                {
                    // Except compares with the entity's default equality and yields each remaining
                    // element once, and the result is a new list.
                    beConflictedProcesses = beConflictedProcesses.Except(except1_1).ToList();
                }

                // except1 still reads the original list, because Where captured that list before
                // it was reassigned. SoleArea records are dropped only when the target does not
                // lock all areas, and only if their area equals TargetDataArea.
                if (!lockTarget.LockAllArea)
                {
                    // 行ロック解除後の再OPENの場合
                    IEnumerable<BEExclusiveProcess> except1_2 = except1.Where(p => ((p.ProgramLockMode == ProgramLockMode.NoLock && p.DataAreaLockMode == DataAreaLockMode.SoleArea)
                                                                                 && (p.DataArea == this.TargetDataArea)));
                    if (except1_2.Any())
                    {
                        beConflictedProcesses = beConflictedProcesses.Except(except1_2).ToList();
                    }
                }
            }

            return beConflictedProcesses;
        }

        /// <summary>
        /// 利用者名をセットします
        /// </summary>
        /// <param name="beExclusiveProcesses">操作情報</param>
        private static void SetUserNames(List<BEExclusiveProcess> beExclusiveProcesses)
        {
            int count = beExclusiveProcesses.Count;
            // With nothing to name, the user query is skipped entirely.
            if (count == 0)
            {
                return;
            }

            // 利用者を検索
            BECommonSystemUserCondition condition = new BECommonSystemUserCondition();
            if (count == 1)
            {
                // With exactly one process, the search is narrowed to that user. With two or more,
                // UserId is left unset, so one search result has to serve every process.
                condition.UserId = beExclusiveProcesses[0].UserId;
            }
            BusinessEntityResult<List<BECommonSystemUser>> result = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().Find_Internal(condition);
            List<BECommonSystemUser> beSystemUsers;
            // A failed search gives an empty list, so every process is labelled "（不明）" rather than
            // the method throwing.
            if (result.Status == BusinessStatus.Normal)
            {
                beSystemUsers = result.Target;
            }
            else
            {
                beSystemUsers = new List<BECommonSystemUser>();
            }

            // 操作に利用者名をセット
            beExclusiveProcesses.ForEach(delegate(BEExclusiveProcess beProcess)
            {
                // This is a linear search per process, and the first user whose id matches wins.
                BECommonSystemUser beUser = beSystemUsers.Find(delegate(BECommonSystemUser beTesrUser)
                {
                    return beTesrUser.UserId == beProcess.UserId;
                });
                if (beUser != null)
                {
                    beProcess.UserName = beUser.Name;
                }
                else
                {
                    beProcess.UserName = "（不明）";
                }
            });
        }

        /// <summary>
        /// 利用者名をセットします （検索条件内に利用者リストがキャッシュされているかどうかで動作が変わります）
        /// </summary>
        /// <param name="beExclusiveProcesses">操作情報の一覧</param>
        private void SetUserNamesCache(List<BEExclusiveProcess> beExclusiveProcesses)
        {
            // Null throws an exception, while an empty list simply does nothing.
            if (beExclusiveProcesses == null)
            {
                throw new ArgumentNullException("beExclusiveProcesses");
            }

            // 条件が無い場合や、利用者名一覧の取得が必要でない場合は終了
            if ((this.Condition == null) || (!this.Condition.WithUserName))
            {
                // Names are set only when the condition asks for them with WithUserName.
                return;
            }

            // 利用者の取得
            List<BECommonSystemUser> systemUsers = this.Condition.SystemUsersCache ?? new List<BECommonSystemUser>();

            // 操作に利用者名をセット
            foreach (BEExclusiveProcess beProcess in beExclusiveProcesses)
            {
                // No query is made here. Names come only from the users cached in the condition,
                // and a null cache labels every process "（不明）".
                BECommonSystemUser beUser = systemUsers.FirstOrDefault(x => (x.UserId == beProcess.UserId));
                if (beUser != null)
                {
                    beProcess.UserName = beUser.Name;
                }
                else
                {
                    beProcess.UserName = "（不明）";
                }
            }
        }

        /// <summary>
        /// プログラム名をセットします
        /// </summary>
        /// <param name="beExclusiveProcesses">操作情報</param>
        /// <param name="config">プログラムロック設定情報</param>
        private static void SetProgramNames(List<BEExclusiveProcess> beExclusiveProcesses, ProgramLockConfig config)
        {
            // 操作にプログラム名をセット
            beExclusiveProcesses.ForEach(delegate(BEExclusiveProcess beProcess)
            {
                // A name that is only whitespace counts as missing. A name that is already present
                // is never overwritten.
                if (beProcess.ProgramName == null || string.IsNullOrEmpty(beProcess.ProgramName.Trim()))
                {
                    // If the process's program is absent from the config, its name stays as it
                    // was.
                    LockProgram lockProgram = config.Find(beProcess.ProgramId);
                    if (lockProgram != null)
                    {
                        beProcess.ProgramName = lockProgram.Name;
                    }
                }
            });
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <returns>取得結果（True：取得成功、False：取得失敗）</returns>
        public bool Start()
        {
            // 内部プログラムかどうかの判定
            BEProgram beProgram = ProgramDictionary.Find(this.Target.ProgramId);
            // An Internal program always takes the dictionary name, replacing any name the caller
            // gave. A Normal program takes it only when no name was given.
            bool internalProgram = ((beProgram != null) && (beProgram.TargetType == ProgramTargetType.Internal));

            if (internalProgram == true)
            {
                // プログラム名辞書に登録されているプログラム名が優先
                this.Target.ProgramName = beProgram.ProgramName;
            }

            // 通常プログラムで、プログラム名が未設定の場合は辞書に登録されているプログラム名を設定する
            if ((beProgram != null) && (beProgram.TargetType == ProgramTargetType.Normal))
            {
                if (string.IsNullOrEmpty(this.Target.ProgramName))
                {
                    this.Target.ProgramName = beProgram.ProgramName;
                }
            }

            // プログラムロック設定情報
            LockProgram lockProgram = this.LoadProgramLockConfig().Find(this.Target.ProgramId);
            // Unlike AcquireExclusive, lockProgram is used here without a null check, so Start
            // expects Target.ProgramId to exist in the lock config.
            if (string.IsNullOrEmpty(this.Target.ProgramName))
            {
                string programName = lockProgram.Name;

                // 呼出しIDからの取得
                CallerIdSettings settings = CallerIdSettings.Parse(m_Context.Session.CallerId);
                // An "AdhocProgramName" caller-id setting takes precedence over the config name.
                if (settings.ContainsKey("AdhocProgramName"))
                {
                    programName = settings["AdhocProgramName"];
                }

                // プログラムをセット
                this.Target.ProgramName = programName;
            }

            // 固定値をセット
            this.Target.UserId = m_Context.LogOnUserId;
            // These fields are always overwritten from the context, whatever the caller put in
            // Target.
            this.Target.DataArea = this.TargetDataArea;
            this.Target.ComputerName = this.ComputerName;
            // LockAllProgram true gives NoLock and false gives FromTo. For example, a program that
            // locks all programs and all areas is stored as NoLock with AllArea, the pair
            // CorrectConflicts later removes.
            this.Target.ProgramLockMode = (lockProgram.LockAllProgram ? ProgramLockMode.NoLock : ProgramLockMode.FromTo);
            // LockAllArea true gives AllArea, and false gives SoleArea, which limits the lock to
            // this record's data area.
            this.Target.DataAreaLockMode = (lockProgram.LockAllArea ? DataAreaLockMode.AllArea : DataAreaLockMode.SoleArea);

            // 利用者名をセット
            if (internalProgram == true)
            {
                // Only Internal program targets get their UserName filled in before being stored.
                BCExclusiveProcessMethodContext.SetUserNames(new List<BEExclusiveProcess>() { this.Target });
            }

            // 行ロックの判定
            if (!lockProgram.LockWrite)
            {
                // With LockWrite off, nothing is stored, but Start still reports success.
                return true;
            }

            // 処理登録
            m_DataAccess.Insert(m_Context.AppId, m_Context.UnitId, this.Target);
            // Start only reports failure by throwing, never by returning false.
            return true;
        }

        /// <summary>
        /// 終了処理 （安全解除することもできます）
        /// </summary>
        /// <param name="safeUnlock">安全解除するかどうか</param>
        /// <returns>True：受付成功、False：受付失敗</returns>
        public bool End(bool safeUnlock = false)
        {
            // 処理取得
            this.Source = m_DataAccess.SelectOne(this.TargetId, m_Context.UnitId);

            // 処理が存在した時のみ終了
            if (this.Source != null)
            {
                // 安全解除でなければ
                if (safeUnlock == false)
                {
                    // オプションクライアントからの呼出しの場合、内部プログラム以外は終了できない
                    LogOnClientType? clientType = new BCCommonSession().GetClientType_Internal(Guid.Empty);
                    // This is reached only when a record with TargetId exists and safeUnlock is
                    // false; if no record is found, End succeeds without deleting anything. A
                    // client type is passed Guid.Empty here, and only the option client type is
                    // restricted.
                    if (clientType.HasValue && clientType.Value == LogOnClientType.TORMETOOption)
                    {
                        BEProgram targetProgram = ProgramDictionary.Find(this.Source.ProgramId);
                        // A program missing from the dictionary is not blocked. Only a known
                        // program whose type is not Internal is refused.
                        if (targetProgram != null && targetProgram.TargetType != ProgramTargetType.Internal)
                        {
                            // The error code is MethodCode with "500" appended. For example, a
                            // MethodCode of "M01" gives "M01500".
                            this.BusinessResult.ErrorCode = this.MethodCode + "500";
                            this.BusinessResult.ErrorMessage = "外部連携によって開始した処理以外を終了させることはできません。";
                            return false;
                        }
                    }
                }

                // 処理終了
                m_DataAccess.Delete(m_Context.UnitId, this.Source);
            }

            // 成功リターン
            return true;
        }

        /// <summary>
        /// 操作ログの記録を行います
        /// </summary>
        /// <param name="success">True：正常、False：異常</param>
        public void EntryLog(bool success)
        {
            BEExclusiveProcess operatedProcess = null;
            // This stays null until one of the two records below is chosen, and it is tested
            // together with that record.
            bool? entering = null; // true：開始、false：終了
            if (Target != null)
            {
                // Target takes precedence, so a context that has both Target and Source logs a
                // start.
                operatedProcess = Target;
                entering = true;
            }
            else if (Source != null)
            {
                operatedProcess = Source;
                entering = false;
            }
            // Only a record with a positive Id is logged; with no record, or an Id of zero or
            // below, nothing is written.
            if (operatedProcess != null && operatedProcess.Id > 0 && entering.HasValue)
            {
                BEOperationLog beOperation = new BEOperationLog();
                beOperation.Level = success ? OperationLogLevel.Normal : OperationLogLevel.Error;
                beOperation.ProgramId = operatedProcess.ProgramId;

                // 内部プログラムの場合は概要にプログラム名も連結する
                string summaryBase = "処理";
                BEProgram beProgram = ProgramDictionary.Find(beOperation.ProgramId);
                if ((beProgram != null) && (beProgram.TargetType == ProgramTargetType.Internal))
                {
                    // For an Internal program the summary includes its name. For example, a name
                    // "P" gives "処理[P]" and then "処理[P]を開始".
                    summaryBase = string.Join(string.Empty, summaryBase, string.Format("[{0}]", beProgram.ProgramName));
                }

                // フラグに応じて処理の種別と概要を変える
                if (entering.Value)
                {
                    beOperation.Type = OperationLogType.ProcessStarted;
                    beOperation.Summary = string.Join(string.Empty, summaryBase, "を開始");
                }
                else
                {
                    beOperation.Type = OperationLogType.ProcessEnded;
                    beOperation.Summary = string.Join(string.Empty, summaryBase, "を終了");
                }

                // 操作ログの登録
                BusinessEntityResult<BEOperationLog> result = BCCommonFactory.Instance.CreateBCOperationLog().Entry(beOperation);
                // Only UndefinedError raises an exception; any other status that is not Normal is
                // ignored.
                if (result.Status == BusinessStatus.UndefinedError)
                {
                    // 最終防衛ラインのエラー処理
                    throw new TormetoBCException(
                        "処理の開始・終了に関する操作ログの書き込みに失敗しました。");
                }
            }
        }

        /// <summary>
        /// 検索処理を行います
        /// </summary>
        /// <returns>利用者情報</returns>
        public List<BEExclusiveProcess> Find()
        {
            List<BEExclusiveProcess> beProcesses = null;
            // When this is set later, the rows of other users have their client values cleared
            // before returning.
            bool observationOnly = false;

            // 利用者情報の取得
            BCCommonSystemUser bcUser = (BCCommonSystemUser)BCCommonFactory.Instance.CreateBCCommonSystemUser();
            BECommonSystemUser beLogOnUser = bcUser.GetLogOnUser_Internal();
            // The AppAdmin level alone is not enough, because the system must also report that the
            // administrator authority is Use.
            bool isSystemAdmin = (beLogOnUser.AppUserLevel == SystemUserLevel.AppAdmin);
            if (isSystemAdmin)
            {
                // システム管理者権限を使用できるかどうかを取得
                SystemAdminAuthority authority = BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetSystemAdminAuthority_Internal();
                isSystemAdmin = (authority == SystemAdminAuthority.Use);
            }

            // 管理者的な権限を持っていた場合は全件取得
            if (isSystemAdmin)
            {
                // Administrators receive every record the condition selects, across all data areas
                // and users.
                beProcesses = m_DataAccess.SelectAny(m_Context.UnitId, this.Condition);
            }
            else
            {
                // システム領域でない場合
                if (!BECommonDataArea.IsSystemAreaName(m_Context.LogOnDataArea))
                {
                    // 領域管理者かどうか
                    BECommonAreaUser beLogOnAreaUser = BCCommonFactory.Instance.CreateBCCommonAreaUser().GetLogOnUser_Internal();
                    // An area administrator sees every user's records, but only in the log-on data
                    // area.
                    if ((beLogOnAreaUser != null) && (beLogOnAreaUser.IsAreaAdmin))
                    {   // 領域管理者
                        // 全情報が前提
                        beProcesses = m_DataAccess.SelectAny(m_Context.UnitId, this.Condition);
                        // Filtering happens in memory after SelectAny has returned all matching
                        // records.
                        var query = from x in beProcesses
                                    where (x.DataArea == m_Context.LogOnDataArea)
                                    select x;
                        beProcesses = query.ToList();
                    }
                    else if (this.Condition?.OtherVisibleForNormalUser == true)
                    {
                        // ログオンデータエリアの情報のみ取得する（他人の情報は参照のみ）

                        // 全情報が前提
                        beProcesses = m_DataAccess.SelectAny(m_Context.UnitId, this.Condition);
                        // This is the same area filter as for area administrators, but
                        // observationOnly later hides the client details of other users' rows.
                        var query = from x in beProcesses
                                    where (x.DataArea == m_Context.LogOnDataArea)
                                    select x;
                        beProcesses = query.ToList();
                        observationOnly = true;         // （他人のクライアント情報は伏せておく）
                    }
                    else
                    {
                        // ログオンデータエリアの自ユーザの情報のみ取得する

                        // 全情報が前提
                        beProcesses = m_DataAccess.SelectAny(m_Context.UnitId, this.Condition);
                        // An ordinary user without visibility of others gets only their own
                        // records in the log-on area.
                        var query = from x in beProcesses
                                    where (x.DataArea == m_Context.LogOnDataArea)
                                      && (x.UserId == beLogOnUser.UserId)
                                    select x;
                        beProcesses = query.ToList();
                    }
                }
            }

            // まったく対象の情報がなかった場合は、空のリストを作成
            if (beProcesses == null)
            {
                // This is reached with null when a user who is not an administrator is logged on
                // to the system area, since no branch above assigns a list then.
                beProcesses = new List<BEExclusiveProcess>();
            }

            // 情報が存在していた時のみ
            if (0 < beProcesses.Count)
            {
                // The lock config is loaded only when there are rows to give program names to.
                ProgramLockConfig config = this.LoadProgramLockConfig();

                // 利用者名の取得と利用者名のセット
                this.SetUserNamesCache(beProcesses);

                // プログラム名のセット
                BCExclusiveProcessMethodContext.SetProgramNames(beProcesses, config);

                // Rows of the logged-on user keep their client values, and only other users' rows
                // are cleared.
                if (observationOnly)
                {
                    // 他人の行
                    var filterd = beProcesses.Where(x => (x.UserId != beLogOnUser.UserId));
                    foreach (BEExclusiveProcess beOnceProcess in filterd)
                    {
                        // クライアント情報を除外
                        beOnceProcess.ClearSecureValues();
                    }
                }
            }
            
            // 結果を返却
            return beProcesses;
        }

        /// <summary>
        /// 全ての排他情報の一覧を取得します
        /// </summary>
        /// <returns>排他情報の一覧</returns>
        public List<BEExclusiveProcess> FindAll()
        {
            // The null is cast so that the call resolves to the overload taking a condition, and
            // no filter is applied.
            return m_DataAccess.SelectAny(m_Context.UnitId, (BEExclusiveProcessCondition)null);
        }

        /// <summary>
        /// ログオン情報から一時的な排他情報を作成します
        /// </summary>
        /// <param name="programId">プログラムID</param>
        /// <returns>排他情報</returns>
        public BEExclusiveProcess CreateTempProcess(string programId)
        {
            // The record is only built and not stored, so Id keeps its default. DataArea comes
            // from the log-on data area, not from TargetDataArea.
            return new BEExclusiveProcess()
            {
                AppId = m_Context.AppId,
                ProgramId = programId,
                UserId = m_Context.LogOnUserId,
                ComputerName = this.ComputerName,
                DataArea = m_Context.LogOnDataArea,
            };
        }

        /// <summary>
        /// 排他情報を削除します
        /// </summary>
        public void Cleanup(string userId, string dataArea, bool ignoreErasureLock)
        {
            // AppId and UnitId come from the context, while the user, area and erasure-lock flag
            // are passed straight through to the data access.
            m_DataAccess.Delete(m_Context.AppId, m_Context.UnitId, userId, dataArea, ignoreErasureLock);
        }
    }
}
