/*
 * Implements the operation-status business methods: listing logon sessions, running exclusive
 * processes and lock records, and deciding whether and how to release them. The Find methods build
 * condition objects and attach a system-user list fetched by FindAllSystemUsers. Lock records are
 * gathered from the system area and then from the logon data area. The release side depends on
 * properties the caller sets first (LogOnId, TargetExclusiveProcess, TargetExclusiveRecord).
 * Private Retrieve methods lazily load and cache the logon info, system user and area user that
 * the permission checks read. Data-area work goes through ActionInLogOnDataArea, which switches
 * the shared BPContext's database and closes the session afterwards.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.Logic;
using TORMETO.CommonUtility.Framework.Application;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 作業状態情報のビジネスメソッドを実装する BCContext です。
    /// </summary>
    internal class BCCommonOperationStatusMethodContext : BCMethodContext
    {
        /// <summary>
        /// 現在スレッドに対して割り当てられている BPContext
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// BCCommonOperationStatusMethodContext クラスのインスタンスを初期化します。
        /// </summary>
        public BCCommonOperationStatusMethodContext()
            : base()
        { }

        /// <summary>
        /// BCCommonOperationStatusMethodContext クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="result">このコンテキストでのビジネスメソッドの戻り値</param>
        public BCCommonOperationStatusMethodContext(BusinessResult result)
            : base(result)
        { }

        /// <summary>
        /// システム領域に登録されているすべてのシステム利用者情報を取得します。
        /// </summary>
        /// <returns>システム利用者情報のリスト</returns>
        private List<BECommonSystemUser> FindAllSystemUsers()
        {
            // 1. Find 条件を格納するオブジェクトをインスタンス化します。
            var beCondition = new BECommonSystemUserCondition();

            // 2. アプリケーション利用者以外も含めて検索します。
            beCondition.AppUserRequired = true;

            // 3. Find メソッドを呼び出します。(内部用)
            var _result = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal()
                                                  .Find_Internal(beCondition);

            // A non-OK result becomes an empty list, so callers storing it as SystemUsersCache
            // never get null; AppUserRequired = true widens the search beyond application users.
            if (_result.Status == BusinessStatus.OK)
                return _result.Target;
            else
                return new List<BECommonSystemUser>();
        }

        // [BCO013] 作業状態情報の取得

        /// <summary>
        /// ログオン情報を取得します。
        /// </summary>
        /// <returns>ログオン情報のリスト。取得できない場合は null。</returns>
        public List<BECommonLogOnInfo> FindLogOnInfos()
        {
            // 1. Find 条件を格納するオブジェクトをインスタンス化します。
            BECommonLogOnInfoCondition beCondition = new BECommonLogOnInfoCondition();

            // 2. すべてのアプリ、一般利用者から参照できる(アプリ管理者専用でない)情報を取得します。
            beCondition.OtherVisibleForNormalUser = true;

            // 3. システム利用者情報を取得します。
            beCondition.WithSystemUser = true;
            // The user list is handed over as a cache so the session search can attach user data
            // without its own lookup; each Find method fetches its own copy rather than sharing
            // one.
            beCondition.SystemUsersCache = this.FindAllSystemUsers();

            // 4. ログオン情報集合を取得します。
            return new BCCommonSession().FindAll_Internal(beCondition);
        }

        /// <summary>
        /// 実行中の処理を取得します。
        /// </summary>
        /// <returns>実行中の処理のリスト。取得できない場合は null。</returns>
        public List<BEExclusiveProcess> FindExclusiveProcesses()
        {
            // 1. Find 条件を格納するオブジェクトをインスタンス化します。
            var beCondition = new BEExclusiveProcessCondition();

            // 2. プログラム領域を限定します
            beCondition.AppId = m_Context.AppId;

            // 3. 一般利用者に参照権限のある処理を検索します。
            beCondition.OtherVisibleForNormalUser = true;

            // 4. "利用者名" を取得します。
            beCondition.WithUserName = true;
            // Supplies the users from which names are attached when WithUserName is set.
            beCondition.SystemUsersCache = this.FindAllSystemUsers();

            // 5. 排他制御処理情報を検索します。 
            var _result = new BCExclusiveProcess().Find(beCondition);

            // Only an Error status is replaced with an empty list; any other status passes Target
            // through unchanged.
            if (_result.Status == BusinessStatus.Error)
                return new List<BEExclusiveProcess>();

            return _result.Target;
        }

        /// <summary>
        /// ロックデータ情報を取得します。
        /// </summary>
        /// <returns>ロックデータ情報のリスト。取得できない場合は null。</returns>
        public List<BEExclusiveRecord> FindExclusiveRecords()
        {
            // Collects results from both areas; the same condition object is reused for each
            // search.
            var beUnionRecords = new List<BEExclusiveRecord>();

            // 1. Find 条件を格納するオブジェクトをインスタンス化します。
            var beCondition = new BEExclusiveRecordCondition();

            // 2. プログラム領域を限定します
            beCondition.AppId = m_Context.AppId;

            // 3. 一般利用者に参照権限のあるレコードを検索します。
            beCondition.OtherVisibleForNormalUser = true;

            // 4. "利用者名" を取得します。
            beCondition.WithUserName = true;
            beCondition.SystemUsersCache = this.FindAllSystemUsers();

            // 5. システム領域で検索します。
            var _findResult = new BCExclusiveRecord().Find(beCondition);
            // A null Target is skipped, so an area that yields nothing adds no entries instead of
            // failing.
            if (_findResult.Target != null)
                beUnionRecords.AddRange(_findResult.Target);

            // ログオン情報が格納されているデータ領域で検索します。
            ActionInLogOnDataArea(false, () =>
            {
                // Runs with the database switched to the logon data area and without a
                // transaction, since it only reads; in a system-area session this block never runs
                // and only system-area records come back.
                _findResult = new BCExclusiveRecord().Find(beCondition);
                if (_findResult.Target != null)
                    beUnionRecords.AddRange(_findResult.Target);
            });

            // Example: 2 records in the system area and 3 in the logon data area give a list of 5,
            // with the system-area records first.
            return beUnionRecords;
        }

        // [BCO014] 作業状態の解除

        /// <summary>
        /// 解除対象のログオンID
        /// </summary>
        public Guid LogOnId
        {
            // Must be set before IsSelfLogOnId, HasEraseLogOnInfoPermission or EraseLogOnInfo;
            // RetrieveLogOnInfo matches sessions against it.
            get;
            set;
        }

        /// <summary>
        /// 解除対象の実行処理情報
        /// </summary>
        public BEExclusiveProcess TargetExclusiveProcess
        {
            // Read by EraseExclusiveProcess; only its Id is used to look up the stored process
            // row.
            get;
            set;
        }

        /// <summary>
        /// 解除対象のロックデータ情報
        /// </summary>
        public BEExclusiveRecord TargetExclusiveRecord
        {
            // Read by EraseExclusiveRecord; its Id and Name form the search condition, and the
            // object itself is passed to Unlock.
            get;
            set;
        }

        /// <summary>
        /// 一時的な LogOnInfo 情報の保持用
        /// </summary>
        private BECommonLogOnInfo LogOnInfo
        {
            // Filled by RetrieveLogOnInfo and never reloaded once set, so changing LogOnId later
            // on the same instance keeps the earlier entry.
            get;
            set;
        }

        /// <summary>
        /// 一時的な、ログオンユーザーの SystemUser 情報の保持用
        /// </summary>
        private BECommonSystemUser LogOnUser
        {
            get;
            set;
        }

        /// <summary>
        /// 一時的な、ログオン中のデータ領域における AreaUser 情報の保持用
        /// </summary>
        private BECommonAreaUser LogOnAreaUser
        {
            // Stays null while the session is in the system area, because RetrieveLogOnAreaUser
            // loads it only for a data area.
            get;
            set;
        }

        /// <summary>
        /// ログオンしているユーザーの ID
        /// </summary>
        public string LogOnUserId
        {
            get
            {
                // Empty until RetrieveLogOnInfo has succeeded on this instance, for example
                // through IsSelfLogOnId or HasEraseLogOnInfoPermission.
                if (LogOnInfo == null) return string.Empty;
                return LogOnInfo.UserId;
            }
        }

        /// <summary>
        /// 指定されたログオンIDが、使用中のものかどうかを判定します。
        /// </summary>
        /// <returns>true = 使用中ログオンID</returns>
        public bool IsSelfLogOnId()
        {
            // An unknown LogOnId counts as not the caller's own session.
            if (!RetrieveLogOnInfo()) return false;

            // 1. コンテキストで使用している接続文字列で使用可能なログオンセッションを取得する
            CallerIdSettings callerId = CallerIdSettings.Parse(m_Context.Session.CallerId);
            // A context without a session for its caller ID has no logon ID to compare, so the
            // answer is false.
            if (!m_Context.Session.IsSessionfull(callerId)) return false;

            Guid logOnId = m_Context.Session.GetLogOnId(callerId);
            // True only when the target session is the one this request itself runs under.
            return LogOnInfo.LogOnId == logOnId;
        }

        /// <summary>
        /// 指定されたログオンIDのログオン情報を削除する事が出来るかどうかを判定します。
        /// </summary>
        /// <returns>true = 削除可</returns>
        public bool HasEraseLogOnInfoPermission()
        {
            bool result = false;

            // Without a resolvable logon user, no rule applies and the result stays false.
            if (RetrieveLogOnUser())
            {
                // 1. システム領域のシステムアドミニストレータ利用者
                bool condition1 = (LogOnUser.AppUserLevel == SystemUserLevel.SystemAdmin) &&
                                  (BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetSystemAdminAuthority_Internal() == SystemAdminAuthority.On);
                // A system administrator qualifies only when the system-wide admin authority is
                // also on; either condition alone is not enough.
                if (condition1)
                    result = true;

                // 2. ログオン中データ領域のデータアドミニストレータ または
                // 3. エリアユーザー権限で該当ログオン情報のユーザーと同一利用者
                else if (!BECommonDataArea.IsSystemAreaName(m_Context.LogOnDataArea))
                {
                    if (RetrieveLogOnAreaUser())
                    {
                        // When no session matches LogOnId, the else branch grants permission.
                        if (RetrieveLogOnInfo())
                        {
                            // An area administrator may remove any session in the same data area,
                            // but an ordinary area user may remove only their own session there.
                            // Example: user U in area A may remove U's session in A, but not V's
                            // session in A or U's session in B.
                            if (LogOnAreaUser.IsAreaAdmin)
                                result = (LogOnInfo.DataArea == m_Context.LogOnDataArea);
                            else
                                result = (LogOnInfo.DataArea == m_Context.LogOnDataArea && LogOnInfo.UserId == LogOnAreaUser.UserId);
                        }
                        else
                            result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 解除するログオンIDのログオン情報を取得する
        /// </summary>
        /// <returns>true = ログオン情報の取得に成功</returns>
        private bool RetrieveLogOnInfo()
        {
            if (this.LogOnInfo != null) return true;
            
            // Loads every session with a null condition and scans them; the first entry whose
            // LogOnId matches is kept.
            var logOnInfoList = new BCCommonSession().FindAll_Internal(null);
            if (logOnInfoList == null) return false;
            foreach (BECommonLogOnInfo info in logOnInfoList)
            {
                if (info.LogOnId == this.LogOnId)
                {
                    this.LogOnInfo = info;
                    break;
                }
            }

            return this.LogOnInfo != null;
        }

        /// <summary>
        /// ログオンユーザーの情報を取得する
        /// </summary>
        /// <returns>true = 取得に成功</returns>
        private bool RetrieveLogOnUser()
        {
            // Only a non-null user is cached, so a failed lookup is retried on the next call.
            if (this.LogOnUser != null) return true;
 
            // 接続文字列からログオンユーザー情報を取得する
            this.LogOnUser = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();

            return (this.LogOnUser != null);
        }

        /// <summary>
        /// ログオン中のデータ領域のログオンユーザー情報を取得する
        /// </summary>
        /// <returns>ログオン中データ領域のログオンユーザー情報 / 未ログオンの場合は false</returns>
        private bool RetrieveLogOnAreaUser()
        {
            // In the system area no lookup is made, and the method returns false.
            if (this.LogOnAreaUser != null) return true;
            
            // 接続文字列からログオンユーザー情報を取得する
            if (!BECommonDataArea.IsSystemAreaName(m_Context.LogOnDataArea))
                this.LogOnAreaUser = new BCCommonAreaUser().GetLogOnUser_Internal();

            return (this.LogOnAreaUser != null);
        }

        /// <summary>
        /// ログオン情報を削除します。
        /// </summary>
        /// <returns>true = 成功</returns>
        public bool EraseLogOnInfo()
        {
            // 1. ログオン情報を削除します。
            var effect = new BCCommonSession().Cleanup(LogOnId);

            // 5. 成功時の処理
            if (effect.Status != BusinessStatus.Error)
                return true;

            // Transaction timeouts get the suffix 404 and other errors get 400; both keep the
            // session result as InnerResult.
            if (effect.ErrorCodeInfo.IsTransactionTimeouted)
            {
                this.BusinessResult.ErrorCode = base.MethodCode + "404";
                this.BusinessResult.ErrorMessage = "一定時間内にログオン情報を削除できませんでした。";
                this.BusinessResult.InnerResult = effect;
            }
            else
            {
                this.BusinessResult.ErrorCode = base.MethodCode + "400";
                this.BusinessResult.ErrorMessage = "ログオン情報の削除に失敗しました。";
                this.BusinessResult.InnerResult = effect;
            }

            return false;
        }

        /// <summary>
        /// 指定されたプログラムIDの実行処理情報を削除します。
        /// </summary>
        /// <returns>true = 成功</returns>
        public bool EraseExclusiveProcess()
        {
            string errroCode;
            string errorMessage;

            // "利用者ID", "プログラムID" を取得するため、Select する
            var beCondition = TargetExclusiveProcess;
            // UserId and ProgramId are read before End runs, because the lock-record cleanup below
            // needs them; a missing row is treated as already released and reported as success.
            var beTarget = DACommonFactory.Instance.CreateDAExclusiveProcess().SelectOne(
                               beCondition.Id, m_Context.UnitId);

            // 削除対象が無い時は、正常終了する。
            if (beTarget == null)
                return true;

            var userId = beTarget.UserId;
            var programId = beTarget.ProgramId;

            // 1. BCExclusiveProcess クラスのインスタンスを生成します。
            var bcExclusiveProcess = new BCExclusiveProcess() { IgnoreEndEntryLog = true };

            // 2. End メソッドを呼び出します。
            var effect = bcExclusiveProcess.End(beCondition.Id);

            // 3. 失敗時の処理
            if (effect.Status == BusinessStatus.Error)
            {
                // The process could not be ended, so the lock records are left untouched.
                this.BusinessResult.ErrorCode = base.MethodCode + "401";
                this.BusinessResult.ErrorMessage = "実行処理情報の削除に失敗しました。";
                this.BusinessResult.InnerResult = effect;
                return false;
            }

            // 4. ロックデータ情報の削除
            // 終了処理の時システム領域、ログオン中のデータ領域に存在するロックデータ情報を削除します。

            if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(programId))
            {
                // The format slot takes the area name, so one message template serves both cleanup
                // passes.
                errroCode = base.MethodCode + "402";
                errorMessage = "排他制御処理情報の削除に伴う '{0}' の排他制御レコード情報の削除に失敗しました。";

                // システム領域にロックデータを削除する
                var sResult = BCCommonFactory.Instance.CreateBCExclusiveRecordInternal()
                                                      .Cleanup_Internal(userId, programId);

                // A system-area failure returns before the data-area pass runs.
                if (sResult.Status == BusinessStatus.Error)
                {
                    this.BusinessResult.ErrorCode = errroCode;
                    this.BusinessResult.ErrorMessage = string.Format(errorMessage, "システム領域");
                    this.BusinessResult.InnerResult = sResult;
                    return false;
                }

                // データ領域にロックデータを削除する
                ActionInLogOnDataArea(true, () =>
                {
                    // Runs inside a data-area transaction; the lambda records an error on
                    // BusinessResult without throwing, so ActionInLogOnDataArea still reaches
                    // CommitTransaction.
                    var aResult = BCCommonFactory.Instance.CreateBCExclusiveRecordInternal()
                                                      .Cleanup_Internal(userId, programId);
                
                    if (aResult.Status == BusinessStatus.Error)
                    {
                        this.BusinessResult.ErrorCode = errroCode;
                        this.BusinessResult.ErrorMessage = string.Format(errorMessage, "データ領域");
                        this.BusinessResult.InnerResult = aResult;
                    }
                });

                // The lambda returns nothing, so failure of the data-area pass is read back from
                // BusinessResult.Status.
                if (this.BusinessResult.Status == BusinessStatus.Error) return false;
            }

            return true;
        }

        /// <summary>
        /// 指定されたロックデータ情報を削除します。
        /// </summary>
        /// <returns>true = 成功</returns>
        public bool EraseExclusiveRecord()
        {
            var beTarget = TargetExclusiveRecord;
            var beCondition = new BEExclusiveRecordCondition();

            // Set by unlockRecord once a match is found in the area it runs in, whether or not
            // Unlock succeeded; a true value stops the second pass.
            bool result = false;
            beCondition.Id = beTarget.Id;
            beCondition.Name = beTarget.Name;


            // プログラム開始ログインデータ解除処理
            var unlockRecord = new Action<BEExclusiveRecord>((beRecord) =>
            {
                var Bc = new BCExclusiveRecord();
                var findResult = Bc.Find(beCondition);
                // Unlock is attempted only when the record exists in the currently selected area.
                if (findResult.Status == BusinessStatus.OK && 0 < findResult.Target.Count)
                {
                    // Unlock の呼び出し
                    var effect = Bc.Unlock(beRecord);
                    if (effect.Status == BusinessStatus.Error)
                    {
                        this.BusinessResult.ErrorCode = base.MethodCode + "403";
                        this.BusinessResult.ErrorMessage = "ロックデータ情報の削除に失敗しました。";
                        this.BusinessResult.InnerResult = effect;
                    }
                    result = true;
                }
            });

            // 1. システム領域でプログラム開始ログインデータ解除
            unlockRecord(beTarget);

            // 2. ログオンしているデータ領域でプログラム開始ログインデータ解除
            if (!result && this.BusinessResult.Status != BusinessStatus.Error)
            {
                // The data-area pass runs only when the system area had no match and no error was
                // recorded; in a system-area session it does nothing.
                ActionInLogOnDataArea(true, () =>
                {
                    unlockRecord(beTarget);
                });
            }

            // Returns true on every path, so callers learn of an Unlock error only through
            // BusinessResult (suffix 403).
            return true;
        }

        /// <summary>
        /// ログオン中のデータ領域で動作を実行する。
        /// システム領域にログオン中なら、何もしない。
        /// </summary>
        /// <param name="transaction">true = Transaction を開始する。</param>
        /// <param name="action">動作の定義</param>
        private void ActionInLogOnDataArea(bool transaction, Action action)
        {
            // システム領域の場合は、処理を実施しない。
            if (BECommonDataArea.IsSystemAreaName(m_Context.LogOnDataArea))
                return;

            // The master session is opened before switching databases; CloseSession in finally
            // releases it whether the action succeeds or throws.
            m_Context.OpenMasterSession();

            try
            {
                m_Context.ChangeDatabase(m_Context.LogOnDataArea);

                // The transaction wraps only the action; on an exception it is rolled back and the
                // exception is rethrown unchanged.
                if (transaction) m_Context.BeginTransaction();

                // 引数受け取り
                action();

                if (transaction) m_Context.CommitTransaction();
            }
            catch (Exception)
            {
                if (transaction) m_Context.RollbackTransaction();
                throw;
            }
            finally
            {
                m_Context.CloseSession();
            }
        }
    }
}
