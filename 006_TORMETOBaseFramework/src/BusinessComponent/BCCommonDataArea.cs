/*
 * Manages data area records and their databases: two-phase creation and erasure, emergency removal
 * by database name, locking, conversion, company-chain changes, recovery helpers and lookups. Most
 * methods follow one pattern: create a result, wrap it in a BCCommonDataAreaMethodContext, open a
 * system session, serialize state changes under the shared "DataArea" key, load the target and
 * method code into the context, add constraint objects, and return early when CheckConstraints
 * reports an error. The context then does the work and reports through the shared result. Create
 * and Erase take an exclusive lock and a transient status, which CompleteCreation and
 * CompleteErasure later release and finish.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Menu;

namespace TORMETO.BaseFramework.BusinessComponent {

    /// <summary>
    /// データ領域情報_データ領域管理機能
    /// </summary>
    [ExceptionContext("データ領域情報", BCCommonDataArea.Code, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCCommonDataArea 
        : BusinessComponentBase, IBCCommonDataArea, 
            IBCCommonDataAreaInternal {

        #region -- 定数 --

        /// <summary>業務部品コード</summary>
        internal const string Code = "BCDAT";
        /// <summary>業務名称</summary>
        internal const string Name = "データ領域情報";

        /// <summary>実行時の例外におけるエラーコードの下3桁</summary>
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Each method code is the component code followed by a three-digit suffix, so
        /// MethodCode_Create is "BCDAT" + "010" = "BCDAT010". The MethodException attributes append
        /// ExpErrCode to form the error code for unexpected failures, for example "BCDAT010" +
        /// "900" = "BCDAT010900". The same method code is stored on the method context.
        /// EraseByDatabase also builds its own error codes from its method code, with the suffixes
        /// "406" and "520".
        /// </summary>
        private const string MethodCode_Create = Code + "010";
        private const string MethodCode_CompleteCreation = Code + "015";
        private const string MethodCode_CreateByDatabase = Code + "019";
        private const string MethodCode_Modify = Code + "020";
        private const string MethodCode_Erase = Code + "030";
        private const string MethodCode_CompleteErasure = Code + "035";
        private const string MethodCode_EraseByDatabase = Code + "039";
        private const string MethodCode_EraseByDatabaseForOtherApp = Code + "040";
        private const string MethodCode_Find = Code + "050";
        private const string MethodCode_FindAddins = Code + "051";
        private const string MethodCode_FindLegacyAddins = Code + "052";
        private const string MethodCode_Find_Internal = Code + "053";
        private const string MethodCode_FindByCompany_Internal = Code + "057";
        private const string MethodCode_FindLegacies_Internal = Code + "058";
        private const string MethodCode_FindByDatabase = Code + "059";
        private const string MethodCode_FindDatabasesByAppId = Code + "060";
        private const string MethodCode_Exists = Code + "075";
        private const string MethodCode_ExistsCompany = Code + "076";
        private const string MethodCode_Lock = Code + "090";
        private const string MethodCode_Unlock = Code + "100";
        private const string MethodCode_CorrectAreaUsers_Internal = Code + "300";
        private const string MethodCode_ModifyCreatingStatus_Internal = Code + "310";
        private const string MethodCode_ModifyCompanyChainId = Code + "320";
        private const string MethodCode_BatchModifyCompanyChainIds = Code + "321";
        private const string MethodCode_ReconfigureCompaniesByName = Code + "322";
        private const string MethodCode_BatchModifyGroupCompanies_Internal = Code + "323";
        private const string MethodCode_RenewLocalDbId = Code + "330";
        private const string MethodCode_CorrectEDocCompanyChainIds_Internal = Code + "340";
        private const string MethodCode_LockForConvert = Code + "400";
        private const string MethodCode_UnlockForConvert = Code + "410";
        private const string MethodCode_Convert = Code + "420";
        private const string MethodCode_VerifyDataVersions_Internal = Code + "430";
        private const string MethodCode_ValidateRecoveryTarget = Code + "450";
        private const string MethodCode_CreateAddinWithRecovery_Internal = Code + "460";
        private const string MethodCode_EraseAddinsWithRecovery_Internal = Code + "465";
        private const string MethodCode_ConvertWithRecovery_Internal = Code + "470";
        private const string MethodCode_ChangeEDocServerName = Code + "500";
        private const string MethodCode_ClearAddin_Internal = Code + "510";
        private const string MethodCode_CreateSystemAreaInfo_Internal = Code + "700";
        private const string MethodCode_GetByName_Internal = Code + "710";
        private const string MethodCode_GetAll_Internal = Code + "720";
        private const string MethodCode_GetAllForOtherApp_Internal = Code + "721";

        #endregion

        #region -- IBCCommonDataArea --

        /// <summary>
        /// 作成
        /// </summary>
        /// <param name="beSetup">領域情報</param>
        /// <returns>業務実行結果。作成成功時は作成後のデータ領域。失敗時は作成前のデータ領域</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Create + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Write, "データ領域[@DataArea]の作成を開始", SystemArea = true)]
        public virtual BusinessEntityResult<BECommonDataArea> Create(BECommonDataAreaSetup beSetup) {

            // First phase of creation. The result object is shared with the method context, so
            // errors recorded by constraints or by context methods come back to the caller through
            // it. The BPContext is used only at the end, to fill the operation-log placeholder.
            BusinessEntityResult<BECommonDataArea> businessResult = new BusinessEntityResult<BECommonDataArea>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.AlwaysNewOpen);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            // Only the setup entity is supplied. The three constraints cover version settings, the
            // setup arguments and a logged-on user. No name is generated, no record is inserted
            // and no database is created until CheckConstraints has passed.
            methodContext.SetupInfo = beSetup;
            methodContext.MethodCode = MethodCode_Create;
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintSetupArgs());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                // This early return happens before any creating record or database exists, so
                // nothing has to be rolled back.
                return businessResult;
            }

            // 表示名のみから領域名を作成する場合は、空き位置が無くて作成できない可能性がある
            if (methodContext.GenerateAreaName() == false) {
                // When GenerateAreaName returns false, the free-area constraint error is recorded.
                // The method stops before the creating record is inserted, so the cleanup in the
                // finally block below is never reached.
                methodContext.SetConstraintError(new DataAreaConstraintFreeArea());
                return businessResult;
            }

            // データベースの事前チェック
            if (methodContext.CheckConstraint(new DataAreaConstraintDatabaseNotExist()).Status == BusinessStatus.Error) {
                // The database pre-check comes after GenerateAreaName, so a generated area name is
                // already in place when the constraint is evaluated. A failure here also leaves
                // nothing to clean up.
                return businessResult;
            }

            // 作成中レコードの追加。同じ領域名が使われていたら制約エラーで返る
            try {
                // The creating record is inserted outside the try/finally that follows. A failure
                // here therefore never triggers the rollback that drops the database and erases
                // the records, which would otherwise act on a name already owned by another area.
                methodContext.CreateCreatingInfo();
            }
            catch (DuplicateKeyConstraintException ex) {
                // Only a duplicate on PK_Common_Unit_DataAreaInfo becomes a constraint error. Any
                // other duplicate-key violation is rethrown with a bare throw, which keeps its
                // original stack trace.
                if (ex.Constraint != "PK_Common_Unit_DataAreaInfo") {
                    throw;
                }
                // The name clash is reported through the DataAreaConstraintNotExist constraint
                // error, and the method returns without creating anything further.
                methodContext.SetConstraintError(new DataAreaConstraintNotExist());
                return businessResult;
            }

            // 以後エラー発生時には、_Common, _Unit, _UserおよびDBを削除する
            bool success = false;
            // success stays false until every step below has succeeded. Any early return or
            // exception inside this try then reaches the finally block with success false, and the
            // rollback is attempted.
            try {

                // 排他取得
                if (methodContext.LockExclusive("AREAXLOCK") == false) {
                    // A return inside the try still runs the finally block. A failed AREAXLOCK
                    // acquisition therefore also attempts to remove what the creating record
                    // started.
                    return businessResult;
                }

                // 領域の作成
                success = methodContext.CreateDataArea();
                // The result of CreateDataArea is assigned to success directly. When it is false,
                // the return below leads into the rollback.
                if (success == false) {
                    return businessResult;
                }

                // 領域ユーザーの作成
                if (beSetup.EmptyArea == false) {
                    // success is true here from CreateDataArea, so it is reset before
                    // CreateAreaUsers runs. If that call throws, the flag is then still false and
                    // the finally block rolls the new area back. When EmptyArea is true, this
                    // block is skipped and the true value from CreateDataArea stands.
                    success = false;
                    success = methodContext.CreateAreaUsers();
                    if (success == false) {
                        return businessResult;
                    }
                }

            } finally {

                // 作成失敗時は領域を削除する
                if (success == false && (DatabaseSession.Unavailable == false && methodContext.EraseDataArea(false))) {
                    // The rollback runs only when success is false, the database session is still
                    // usable, and EraseDataArea(false) reports that the database was removed.
                    // Because && short-circuits, Erase() on the area records is skipped when the
                    // session is unavailable or the drop returns false.
                    methodContext.Erase();
                }
            }

            // 後処理
            businessResult.Target = beSetup.DataArea;
            // On success the result returns the setup's DataArea entity, not a row read back from
            // storage. Its Name fills the @DataArea placeholder of the operation-log message on
            // this method. The area is not moved to Running here; CompleteCreation requires the
            // Creating status and changes it.
            context.SetOpLogSummary("@DataArea", beSetup.DataArea.Name);

            return businessResult;
        }

        /// <summary>
        /// 作成完了
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果。完了成功時は作成完了後のデータ領域。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_CompleteCreation + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Write, "データ領域[@DataArea]の作成を完了", SystemArea = true)]
        public virtual BusinessEntityResult<BECommonDataArea> CompleteCreation(string dataArea) {

            // Second phase of creation. It opens a session with a transaction and joins the same
            // "DataArea" serialization as Create, so it cannot interleave with another creation or
            // erasure that uses that key.
            BusinessEntityResult<BECommonDataArea> businessResult = new BusinessEntityResult<BECommonDataArea>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            // The area name is the only input. The constraints require a logged-on user, an
            // accepted target name, an existing database, an existing record and the Creating
            // status. An area that has already been completed, or was never created, fails the
            // check before any lock or status change.
            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_CompleteCreation;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintDatabaseExist());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintExist());
            methodContext.Constraints.Add(new DataAreaConstraintStatus(DataAreaStatus.Creating));
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 作成中の排他ロックを解除する
            methodContext.UnlockExclusive(true);

            // ステータスを正常運用状態に変更する
            if (methodContext.ModifyStatus(DataAreaStatus.Running, true)) {
                // UnlockExclusive(true) has already run before this status update, so the
                // exclusive lock taken by Create is released even if ModifyStatus then returns
                // false. The entity is read back with GetByName(dataArea, false) only after the
                // status change succeeds; otherwise Target is left unset.
                businessResult.Target = methodContext.GetByName(dataArea, false);
                context.SetOpLogSummary("@DataArea", dataArea);
            }

            return businessResult;
        }

        /// <summary>
        /// データベースを基に、使われなくなったデータ領域情報を再構築して再利用
        /// </summary>
        /// <param name="database">データベース名</param>
        /// <param name="options">復元オプション</param>
        /// <returns>業務実行結果。成功時は復旧後のデータ領域。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_CreateByDatabase + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "データ領域[@Database]の情報を再構築", SystemArea = true)]
        public virtual BusinessEntityResult<BECommonDataArea> CreateByDatabase(string database, DataAreaCreationOptions options) {

            // Rebuilds an area-info record from an existing database. The database name is stored
            // as the target name, and only the logon and target-name constraints apply, because
            // there is no existing record to check.
            BusinessEntityResult<BECommonDataArea> businessResult = new BusinessEntityResult<BECommonDataArea>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            methodContext.TargetName = database;
            methodContext.MethodCode = MethodCode_CreateByDatabase;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 復旧
            bool created;
            try {
                // RecreateByDatabase reports through created whether a record was built. The out
                // variable is assigned on every path that reaches the code after the try, because
                // the catch path returns and other exceptions leave the method.
                methodContext.RecreateByDatabase(options, out created);
            }
            catch (DuplicateKeyConstraintException ex) {
                // As in Create, only a duplicate on the area-info primary key is turned into a
                // constraint error. Any other duplicate key is rethrown unchanged.
                if (ex.Constraint != "PK_Common_Unit_DataAreaInfo") {
                    throw;
                }
                methodContext.SetConstraintError(new DataAreaConstraintNotExist());
                return businessResult;
            }
            finally {
                // Pool clearing is in finally, so it runs when recovery succeeds, when the catch
                // returns and when an exception propagates.
                DatabaseFactory.ClearAllPools();
            }

            // 後処理
            if (created) {
                // Target and the @Database summary are set only when created is true. When created
                // is false, no entity is returned and no error is recorded here, so any failure
                // has to come from what RecreateByDatabase put into the result.
                businessResult.Target = methodContext.Source;
                context.SetOpLogSummary("@Database", database);
            }

            return businessResult;
        }

        /// <summary>
        /// 修正(IntegratedApplicationDir, Optionsカラムのみ有効)
        /// </summary>
        /// <param name="beDataArea">データ領域</param>
        /// <returns>業務実行結果。成功時は修正後のデータ領域。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        public virtual BusinessEntityResult<BECommonDataArea> Modify(BECommonDataArea beDataArea) {

            // Updates an existing record from the caller's entity within a transaction. It makes
            // no SyncronizeProcess call, unlike the creation, erasure and locking methods.
            BusinessEntityResult<BECommonDataArea> businessResult = new BusinessEntityResult<BECommonDataArea>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // NotNull and Spec validate the caller's entity, and DataAreaConstraintExist checks
            // the stored record. If any of them fails, Modify is never called.
            methodContext.Target = beDataArea;
            methodContext.MethodCode = MethodCode_Modify;
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaConstraintExist());

            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // On success the caller gets the context's Target entity back. The log summary takes
            // the name from methodContext.Source, not from the entity the caller passed in.
            if (methodContext.Modify()) {
                businessResult.Target = methodContext.Target;
                context.SetOpLogSummary("@DataArea", methodContext.Source.Name);
            }

            return businessResult;
        }

        /// <summary>
        /// 削除(Statusのみ削除中に更新)
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_Erase + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Erase, "データ領域[@DataArea]の削除を開始", SystemArea = true)]
        public virtual BusinessResult Erase(string dataArea) {

            // First phase of erasure: it changes the status and drops the area's data, but leaves
            // the records and the lock for CompleteErasure.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            // WithoutUpdlock is set before CheckConstraints, so the existence and not-in-use
            // checks run with that context setting already in place. Lock sets it the same way.
            methodContext.TargetName = dataArea;
            methodContext.WithoutUpdlock = true;
            methodContext.MethodCode = MethodCode_Erase;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            methodContext.Constraints.Add(new DataAreaConstraintAreaNotUsed());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // ロック
            if (methodContext.LockExclusive("AREAELOCK") == false) {
                // AREAELOCK is taken before any status change. If it cannot be obtained, nothing
                // has been modified yet, so the method returns without unlocking.
                return businessResult;
            }

            bool success = false;
            try {
                // EraseDataArea(true) runs only after ModifyStatus has set Erasing.
                // CompleteErasure later requires that Erasing status and a deleted database, which
                // is why erasure is split into two calls.
                if (methodContext.ModifyStatus(DataAreaStatus.Erasing, false)) {
                    success = methodContext.EraseDataArea(true);
                }

                if (success) {
                    context.SetOpLogSummary("@DataArea", dataArea);
                }

            } finally {
                // The lock is released only on failure, including when an exception leaves the
                // try. On success it stays held until CompleteErasure calls
                // UnlockExclusive(false).
                if (success == false) {
                    methodContext.UnlockExclusive(true);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// 削除完了
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_CompleteErasure + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Erase, "データ領域[@DataArea]の削除を完了", SystemArea = true)]
        public virtual BusinessResult CompleteErasure(string dataArea) {

            // Finishes an erasure started by Erase, inside a transaction and under the shared
            // "DataArea" serialization.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            // The constraints require that the database is already deleted and that the status is
            // Erasing, so only an area that went through Erase gets past the check.
            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_CompleteErasure;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintDatabaseDeleted());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            methodContext.Constraints.Add(new DataAreaConstraintStatus(DataAreaStatus.Erasing));
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // ロックを解除する
            methodContext.UnlockExclusive(false);

            // The lock is released before Erase() removes the area records. The log summary is set
            // without a condition because Erase() returns nothing to test; failures would surface
            // as exceptions.
            methodContext.Erase();
            context.SetOpLogSummary("@DataArea", dataArea);

            return businessResult;
        }

        /// <summary>
        /// 緊急削除
        /// </summary>
        /// <param name="database">データベース名</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_EraseByDatabase + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Erase, "領域[@Database]を削除", SystemArea = true)]
        public virtual BusinessResult EraseByDatabase(string database) {

            // Emergency removal keyed by database name rather than area name, in a new session
            // with a transaction. Unlike most methods here, it carries on past a missing record
            // and a failed database drop, recording the drop failure in the result instead of
            // stopping.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            methodContext.TargetName = database;
            methodContext.MethodCode = MethodCode_EraseByDatabase;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // The three flags together decide whether the removal is written to the operation log.
            // erased covers the area record, dropped the database, and editionLicenseDeleted the
            // result of EraseExtendDataArea. editionLicenseDeleted starts true, so it turns false
            // only when EraseExtendDataArea is actually called and returns false.
            bool erased = false;
            bool dropped = false;
            bool editionLicenseDeleted = true;

            // データ領域情報テーブルの[Database]カラムが削除で指定されたデータベースと一致しているか
            if (methodContext.RetrieveTargetDataArea()) {

                // innerResult receives the outcome of the emergency erase. It is read only when
                // erased is false.
                BusinessResult innerResult;
                // 削除もしくは削除中なら排他ロックして削除
                erased = methodContext.EraseInEmergency(out innerResult);
                // The method stops only when the erase returned false and the inner result is an
                // error. The error code becomes MethodCode_EraseByDatabase + "406", that is
                // "BCDAT039406", and the inner result is attached. A false erase whose inner
                // result is not an error falls through to the database drop.
                if (erased == false && innerResult.Status == BusinessStatus.Error) {
                    businessResult.SetErrorInfo(MethodCode_EraseByDatabase + "406",
                        "一定時間内にデータ領域を削除できませんでした。");
                    businessResult.InnerResult = innerResult;
                    return businessResult;
                }

            } else {
                // ないならスキップ
                erased = true;
            }

            // The drop is attempted whether or not a matching area record was found, because a
            // missing record sets erased to true and flows on to here.
            try {
                // EraseExtendDataArea is called only when the drop reports success. A DbException
                // from either call becomes error code "BCDAT039520", with the provider message
                // after two line breaks. Exceptions of other types propagate.
                dropped = methodContext.EraseDataArea(false);
                if (dropped) {
                    editionLicenseDeleted = methodContext.EraseExtendDataArea();
                }
            }
            catch (DbException ex) {
                businessResult.ErrorCode = MethodCode_EraseByDatabase + "520";
                businessResult.ErrorMessage = "データベースの削除中に予期しないエラーが発生しました。詳細は次の通りです。" + Environment.NewLine + Environment.NewLine + ex.Message;
            }

            // The summary is set only when all three flags are true. For example, a record that
            // was erased and a database that was dropped, but an EraseExtendDataArea that returned
            // false, returns the result without a summary and without an error code from this
            // method.
            if (erased) {
                if (dropped) {
                    if (editionLicenseDeleted) {
                        context.SetOpLogSummary("@Database", database);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// 緊急削除（他アプリ用）
        /// </summary>
        /// <param name="database">データベース名</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_EraseByDatabaseForOtherApp + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Erase, "領域[@Database]を削除", SystemArea = true)]
        public virtual BusinessResult EraseByDatabaseForOtherApp(string database) {

            // Emergency removal for other applications. It requires system-administrator authority
            // on top of logon, sets no target name and adds no target-name constraint. The
            // database name goes straight to DropDatabaseAndSetStatusErasing.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            methodContext.MethodCode = MethodCode_EraseByDatabaseForOtherApp;
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 削除処理
            try {
                // The summary is set only after the drop call returns, so an exception skips it.
                // Only a DbException is turned into error code "BCDAT040520"; other exceptions
                // propagate.
                methodContext.DropDatabaseAndSetStatusErasing(database);
                context.SetOpLogSummary("@Database", database);
            }
            catch (DbException ex) {
                businessResult.ErrorCode = MethodCode_EraseByDatabaseForOtherApp + "520";
                businessResult.ErrorMessage = "データベースの削除中に予期しないエラーが発生しました。詳細は次の通りです。" + Environment.NewLine + Environment.NewLine + ex.Message;
            }

            return businessResult;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>業務実行結果。成功時は該当行。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataArea>> Find(BECommonDataAreaCondition beCondition) {
            // Passes false for ignoreAppUserLevel. Find_Internal shares FindCore and passes true,
            // so the two searches differ only in that flag and in their method code.
            return FindCore(MethodCode_Find, beCondition, false);
        }

        /// <summary>
        /// Shared search body. methodCode identifies which public method ran, and
        /// ignoreAppUserLevel is handed unchanged to the context's Find. It opens a session but
        /// starts no transaction and makes no SyncronizeProcess call, because it only reads.
        /// </summary>
        private BusinessEntityResult<List<BECommonDataArea>> FindCore(string methodCode, BECommonDataAreaCondition beCondition, bool ignoreAppUserLevel) {

            // A null or empty method code throws ArgumentNullException before any session opens.
            // Both callers pass one of the constants above.
            if (string.IsNullOrEmpty(methodCode)) {
                throw new ArgumentNullException("methodCode");
            }

            BusinessEntityResult<List<BECommonDataArea>> businessResult = new BusinessEntityResult<List<BECommonDataArea>>();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // The condition is stored as given. ExceptionConstraintConditionSpec checks it during
            // CheckConstraints, and a rejected condition returns the result with Target unset.
            methodContext.Condition = beCondition;
            methodContext.MethodCode = methodCode;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ExceptionConstraintConditionSpec());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            businessResult.Target = methodContext.Find(ignoreAppUserLevel);

            return businessResult;
        }

        /// <summary>
        /// アドインで使用するデータ領域情報の領域別情報部分を検索
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>アドインで使用するデータ領域情報の領域別情報部分</returns>
        [MethodException(ExceptionVerbType.Find, 
            Subject = "領域別アドイン情報", ErrCode = MethodCode_FindAddins + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataAreaAddin>> FindAddins(string dataArea) {

            // Read-only lookup of the area-specific add-in rows, in a session without a
            // transaction.
            BusinessEntityResult<List<BECommonDataAreaAddin>> businessResult = new BusinessEntityResult<List<BECommonDataAreaAddin>>();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // The name is stored as the target, but only the logon constraint is added. No
            // target-name or existence constraint runs before FindAddins.
            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_FindAddins;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // FindAddins passes null for appId, while FindLegacyAddins passes its required appId
            // to the same context method.
            businessResult.Target = methodContext.FindAddins(null, dataArea);

            return businessResult;
        }

        /// <summary>
        /// アドインで使用するデータ領域情報の領域別情報部分を検索（旧製品アドイン用）
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="dataArea">データ領域</param>
        /// <returns>アドインで使用するデータ領域情報の領域別情報部分</returns>
        [MethodException(ExceptionVerbType.Find, 
            Subject = "領域別アドイン情報（旧製品）", ErrCode = MethodCode_FindLegacyAddins + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataAreaAddin>> FindLegacyAddins(string appId, string dataArea) {

            // Same lookup as FindAddins, but keyed additionally by an application ID.
            BusinessEntityResult<List<BECommonDataAreaAddin>> businessResult = new BusinessEntityResult<List<BECommonDataAreaAddin>>();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_FindLegacyAddins;
            // appId is not stored on the context. ExceptionConstraintRequiredArgument checks the
            // value directly, and it is passed to FindAddins only after the check passes.
            methodContext.Constraints.Add(new ExceptionConstraintRequiredArgument<string>(appId));
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            businessResult.Target = methodContext.FindAddins(appId, dataArea);

            return businessResult;
        }

        /// <summary>
        /// 検索（他モジュールが内部で使用。対象ユニット制約を受けない）
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>業務実行結果。成功時は該当行。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find_Internal + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataArea>> Find_Internal(BECommonDataAreaCondition beCondition) {
            return FindCore(MethodCode_Find_Internal, beCondition, true);
        }

        /// <summary>
        /// 会社で絞り込み
        /// </summary>
        /// <param name="companyChainId">会社識別ID</param>
        /// <param name="status">データ領域情報ステータス。nullの場合は絞り込まない</param>
        /// <returns>該当するデータ領域</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindByCompany_Internal + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataArea>> FindByCompany_Internal(Guid companyChainId, DataAreaStatus? status) {

            // Company-scoped search used internally. It opens a session without a transaction.
            BusinessEntityResult<List<BECommonDataArea>> businessResult = new BusinessEntityResult<List<BECommonDataArea>>();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // The condition is built here from the two arguments rather than supplied by the
            // caller, so no ConditionSpec constraint is added. Find(true) uses the same
            // ignoreAppUserLevel value as Find_Internal.
            methodContext.Condition = new BECommonDataAreaCondition() { CompanyChainId = companyChainId, Status = status };
            methodContext.MethodCode = MethodCode_FindByCompany_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            businessResult.Target = methodContext.Find(true);

            return businessResult;
        }

        /// <summary>
        /// 検索（旧製品互換用。ユニット識別子の未設定や保存された旧表記への互換性を吸収）
        /// </summary>
        /// <param name="unitId">ユニット識別子</param>
        /// <param name="status">データ領域情報ステータス。nullの場合は絞り込まない</param>
        /// <returns>該当するデータ領域</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindLegacies_Internal + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataArea>> FindLegacies_Internal(string unitId, DataAreaStatus? status) {

            // Search for older-format records. It needs system-administrator authority as well as
            // logon.
            BusinessEntityResult<List<BECommonDataArea>> businessResult = new BusinessEntityResult<List<BECommonDataArea>>();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            methodContext.MethodCode = MethodCode_FindLegacies_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // unitId and status are not stored on the context. They go straight to FindLegacies
            // once both constraints pass.
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            businessResult.Target = methodContext.FindLegacies(unitId, status);

            return businessResult;
        }

        /// <summary>
        /// 検索（データベース名で絞込み）
        /// </summary>
        /// <returns>業務実行結果。成功時は該当行。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindByDatabase + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataArea>> FindByDatabase() {

            // Opens a new session rather than reusing one, then searches with the parameterless
            // FindByDatabase.
            BusinessEntityResult<List<BECommonDataArea>> businessResult = new BusinessEntityResult<List<BECommonDataArea>>();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.AlwaysNewOpen);

            methodContext.MethodCode = MethodCode_FindByDatabase;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // The parameterless overload is used here. FindDatabasesByAppId calls the overload
            // that takes an appId.
            businessResult.Target = methodContext.FindByDatabase();

            // With no finally around it, pool clearing happens only on the success path. A
            // constraint error returns before it, and an exception from FindByDatabase skips it.
            DatabaseFactory.ClearAllPools();

            return businessResult;
        }

        /// <summary>
        /// 検索（データベース名で絞込み）
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>業務実行結果。成功時は該当行。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindDatabasesByAppId + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataArea>> FindDatabasesByAppId(string appId) {
            
            // Like FindByDatabase, it opens a new session and checks only logon. It does not clear
            // the connection pools afterwards.
            BusinessEntityResult<List<BECommonDataArea>> businessResult = new BusinessEntityResult<List<BECommonDataArea>>();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.AlwaysNewOpen);
            
            methodContext.MethodCode = MethodCode_FindDatabasesByAppId;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // appId has no required-argument constraint, so a null or empty value reaches the
            // context overload unchanged.
            businessResult.Target = methodContext.FindByDatabase(appId);
            return businessResult;
        }

        /// <summary>
        /// 指定されたデータ領域が存在するか
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>データ領域が存在しているときtrue</returns>
        [MethodException(ExceptionVerbType.Check, Subject = "データ領域の存在", ErrCode = MethodCode_Exists + ExpErrCode)]
        public virtual BusinessBoolResult Exists(string dataArea) {

            // Existence check by area name, in a session without a transaction.
            BusinessBoolResult businessResult = new BusinessBoolResult();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // The name goes through the target-name constraint before Exists runs. An invalid name
            // returns an error result instead of false.
            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_Exists;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // BusinessValue is set only after the checks pass. On a constraint error it keeps the
            // result's initial value, so Status has to be read before BusinessValue means
            // anything.
            businessResult.BusinessValue = methodContext.Exists();

            return businessResult;
        }

        /// <summary>
        /// 指定された会社が存在するか
        /// </summary>
        /// <param name="companyChainId">会社識別ID</param>
        /// <returns>会社が存在しているときtrue</returns>
        [MethodException(ExceptionVerbType.Check, Subject = "会社の存在", ErrCode = MethodCode_ExistsCompany + ExpErrCode)]
        public virtual BusinessBoolResult ExistsCompany(Guid companyChainId) {

            // Company existence check that mirrors Exists but is keyed by company chain ID.
            BusinessBoolResult businessResult = new BusinessBoolResult();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // The company ID goes into TargetCompanyChainId, which
            // DataAreaExceptionConstraintTargetCompanyChainId checks. LockForConvert,
            // UnlockForConvert and VerifyDataVersions_Internal use the same property.
            methodContext.TargetCompanyChainId = companyChainId;
            methodContext.MethodCode = MethodCode_ExistsCompany;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetCompanyChainId());
            
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            businessResult.BusinessValue = methodContext.ExistsCompany();

            return businessResult;
        }

        /// <summary>
        /// ロック
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Lock, ErrCode = MethodCode_Lock + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "データ領域[@DataArea]のロックを開始", SystemArea = true)]
        public virtual BusinessResult Lock(string dataArea) {

            // Puts a Running area into the Lock status, holding AREAXLOCK unless the caller is
            // logged on to that same area.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            // The constraints require an existing record in the Running status. The status
            // constraint means an area that is already locked, or is still being created or
            // erased, is rejected before any lock is attempted.
            methodContext.TargetName = dataArea;
            methodContext.WithoutUpdlock = true;
            methodContext.MethodCode = MethodCode_Lock;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            methodContext.Constraints.Add(new DataAreaConstraintStatus(DataAreaStatus.Running));
            // AllowLogOnUser lets the not-in-use check pass for the caller's own area. The lock
            // step below then skips AREAXLOCK for that same area, so the two settings work as a
            // pair.
            methodContext.Constraints.Add(new DataAreaConstraintAreaNotUsed() {
                // 対象領域がログオン中の場合はエラーとしない
                AllowLogOnUser = true
            });
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // lockSuccess records whether this call took AREAXLOCK, so the rollback releases only
            // a lock this call owns. For example, a caller logged on to area A who locks A skips
            // the lock and leaves lockSuccess false, and a failed status change then releases
            // nothing.
            bool lockSuccess = false;
            // 対象領域がログオン中の場合は排他ロックを行わない
            if (context.LogOnDataArea != dataArea) {
                if (methodContext.LockExclusive("AREAXLOCK") == false) {
                    return businessResult;
                }
                lockSuccess = true;
            }

            bool success = false;
            try {
                // On success the status becomes Lock and AREAXLOCK stays held. Unlock later
                // requires the Lock status and calls UnlockExclusive(true), and Convert also
                // requires Lock.
                success = methodContext.ModifyStatus(DataAreaStatus.Lock, false);
                if (success) {
                    context.SetOpLogSummary("@DataArea", dataArea);
                }
            } finally {
                // 失敗したら排他を戻す
                if (success == false) {
                    // The inner check keeps UnlockExclusive from running when the lock was skipped
                    // for the caller's own area.
                    if (lockSuccess) {
                        methodContext.UnlockExclusive(true);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// アンロック
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Unlock, ErrCode = MethodCode_Unlock + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "データ領域[@DataArea]のロックを解除", SystemArea = true)]
        public virtual BusinessResult Unlock(string dataArea) {

            // Returns a Locked area to Running within a transaction under the "DataArea"
            // serialization.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_Unlock;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            // Only an existing area in the Lock status passes the check, so calling Unlock on a
            // Running area is rejected.
            methodContext.Constraints.Add(new DataAreaConstraintStatus(DataAreaStatus.Lock));
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // アンロックしてから変更する
            methodContext.UnlockExclusive(true);

            // ステータスを正常に変更する
            if (methodContext.ModifyStatus(DataAreaStatus.Running, false)) {
                // The exclusive lock is released before the status change. If ModifyStatus returns
                // false, the area is therefore unlocked but keeps the Lock status, and the log
                // summary is not set.
                context.SetOpLogSummary("@DataArea", dataArea);
            }

            return businessResult;
        }

        /// <summary>
        /// 領域ユーザーの補正（このロジックは、他のメソッドでは呼ばない）
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "領域ユーザーの補正", ErrCode = MethodCode_CorrectAreaUsers_Internal + ExpErrCode)]
        public virtual BusinessResult CorrectAreaUsers_Internal(string dataArea, bool asAreaAdmin) {

            // Runs the area-user correction on one area after the database and the record are
            // confirmed to exist. It sets no Target and writes no operation-log summary.
            BusinessEntityResult<BECommonDataArea> businessResult = new BusinessEntityResult<BECommonDataArea>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_CorrectAreaUsers_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintDatabaseExist());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintExist());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // asAreaAdmin is passed unchanged, together with the area name, to CorrectAreaUsers.
            methodContext.CorrectAreaUsers(dataArea, asAreaAdmin);

            return businessResult;
        }

        /// <summary>
        /// 状態を変更（このロジックは、他のメソッドでは呼ばない）
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Change, Subject = "データ領域の状態", ErrCode = MethodCode_ModifyCreatingStatus_Internal + ExpErrCode)]
        internal BusinessResult ModifyCreatingStatus_Internal(string dataArea) {

            // Internal reset of an area to the Creating status, in a new session with a
            // transaction.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_ModifyCreatingStatus_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            // No status constraint is added, so the area moves to Creating from whatever status it
            // has. The not-in-use check tolerates the caller's own logon, as in Lock.
            methodContext.Constraints.Add(new DataAreaConstraintAreaNotUsed() {
                AllowLogOnUser = true
            });

            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // The bool from ModifyStatus is not checked, so only errors recorded in the result
            // show a failure. Once the status is Creating, CompleteCreation's status constraint
            // can pass for this area.
            methodContext.ModifyStatus(DataAreaStatus.Creating, false);
            return businessResult;
        }

        /// <summary>
        /// 会社構成変更(再構築ユーティリティ用)
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <param name="companyChainId">会社識別ID</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Change, Subject = "会社構成", ErrCode = MethodCode_ModifyCompanyChainId + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "データ領域[@DataArea]の@Organization構成を変更", SystemArea = true)]
        public virtual BusinessResult ModifyCompanyChainId(string dataArea, Guid companyChainId) {

            // Changes the company chain ID of one area, in a new session with a transaction, under
            // the "DataArea" serialization.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            SyncronizeProcess("DataArea");

            // メソッドの引数情報を保存
            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_ModifyCompanyChainId;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // Only the area name is stored on the context. The new company chain ID goes straight
            // to ModifyCompanyChainId, and both log placeholders are filled only when that call
            // returns true.
            if (methodContext.ModifyCompanyChainId(companyChainId)) {
                context.SetOpLogSummary("@DataArea", dataArea);
                // @Organization gets the text Organization.ReplaceCompanyText returns for "会社", so
                // the logged wording follows that helper rather than a fixed literal.
                context.SetOpLogSummary("@Organization", Organization.ReplaceCompanyText("会社"));
            }

            return businessResult;
        }

        /// <summary>
        /// 会社構成変更(Addin移行用)
        /// </summary>
        /// <param name="targetCompanyChainIds">変更対象の会社識別ID</param>
        /// <param name="modifiedCompanyChainId">変更後の会社識別ID</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.BatchModify, Subject = "会社構成", ErrCode = MethodCode_BatchModifyCompanyChainIds + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "[@CompanyCount件]の@Organization構成を一括変更", SystemArea = true)]
        public virtual BusinessResult BatchModifyCompanyChainIds(List<Guid> targetCompanyChainIds, Guid modifiedCompanyChainId) {

            // Bulk change of company chain IDs. Only logon is checked; the ID list and the new ID
            // go to the context as received.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            SyncronizeProcess("DataArea");

            // メソッドの引数情報を保存
            methodContext.MethodCode = MethodCode_BatchModifyCompanyChainIds;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // count is the number the context returns. The placeholders are set only when it is
            // greater than zero. For example, 3 makes @CompanyCount 3 in the log message, while 0
            // leaves both placeholders unset.
            var count = methodContext.BatchModifyCompanyChainIds(targetCompanyChainIds, modifiedCompanyChainId);
            if (0 < count) {
                context.SetOpLogSummary("@CompanyCount", count);
                context.SetOpLogSummary("@Organization", Organization.ReplaceCompanyText("会社"));
            }

            return businessResult;
        }

        /// <summary>
        /// 会社名により会社構成変更(Addin移行用)
        /// </summary>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.BatchModify, Subject = "会社構成", ErrCode = MethodCode_ReconfigureCompaniesByName + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "@Organization名により@Organizationを再構成", SystemArea = true)]
        public virtual BusinessResult ReconfigureCompaniesByName() {

            // No arguments are taken, and the context decides what to reconfigure from the stored
            // company names.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            SyncronizeProcess("DataArea");

            methodContext.MethodCode = MethodCode_ReconfigureCompaniesByName;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // Only the @Organization placeholder is filled, and only when
            // ReconfigureCompaniesByName returns true.
            if (methodContext.ReconfigureCompaniesByName()) {
                context.SetOpLogSummary("@Organization", Organization.ReplaceCompanyText("会社"));
            }

            return businessResult;
        }

        /// <summary>
        /// 会社構成の一括変更(マージジョブ用) 内部処理でしか使わない
        /// </summary>
        /// <param name="beGroupCompanyDataAreas">グループ企業のデータ領域</param>
        /// <returns>業務実行結果。成功時は変更後のデータ領域。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.BatchModify, Subject = "グループ企業管理情報", ErrCode = MethodCode_BatchModifyGroupCompanies_Internal + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonDataArea>> BatchModifyGroupCompanies_Internal(List<BECommonDataArea> beGroupCompanyDataAreas) {

            // Internal bulk update of group-company areas. It returns the list the context
            // produces as Target.
            BusinessEntityResult<List<BECommonDataArea>> businessResult = new BusinessEntityResult<List<BECommonDataArea>>();
            BPContext context = CallContextAccessor.GetBPContext();
            // A BCCommonDataAreaGroupCompanyMethodContext is used instead of the usual context,
            // still built around the same result. Only logon is checked, and the list is passed to
            // BatchModifyGroupCompanies as received.
            BCCommonDataAreaGroupCompanyMethodContext methodContext = new BCCommonDataAreaGroupCompanyMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            SyncronizeProcess("DataArea");
            methodContext.MethodCode = MethodCode_BatchModifyGroupCompanies_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            businessResult.Target = methodContext.BatchModifyGroupCompanies(beGroupCompanyDataAreas);

            return businessResult;
        }

        /// <summary>
        /// ローカルデータベースIDの更新
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Change, Subject = "ローカルデータベースID", ErrCode = MethodCode_RenewLocalDbId + ExpErrCode)]
        public virtual BusinessResult RenewLocalDbId(string dataArea) {

            // Renews the local database ID of one area. It opens a new session with a transaction,
            // serializes under "DataArea" and checks that the record exists; it sets no Target and
            // writes no log summary.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            SyncronizeProcess("DataArea");

            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_RenewLocalDbId;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 処理
            methodContext.RenewLocalDbId();

            return businessResult;
        }

        /// <summary>
        /// eDOC用会社識別ID補正
        /// </summary>
        [MethodException(ExceptionVerbType.Change, Subject = "eDOC用会社識別ID", ErrCode = MethodCode_CorrectEDocCompanyChainIds_Internal + ExpErrCode)]
        internal virtual BusinessResult CorrectEDocCompanyChainIds_Internal() {

            // Internal correction with no constraint checks and no SyncronizeProcess call. The
            // context method runs as soon as the session and transaction are open.
            BusinessResult businessResult = new BusinessResult();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.MethodCode = MethodCode_CorrectEDocCompanyChainIds_Internal;
            // Any failure surfaces either as an exception or as an error the context records in
            // the result.
            methodContext.CorrectEDocCompanyChainIds();

            return businessResult;
        }

        /// <summary>
        /// 会社のロック（コンバート用）
        /// </summary>
        /// <param name="companyChainId">会社識別ID</param>
        /// <param name="triggerDataArea">起点となるデータ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Lock, Subject = "会社領域", ErrCode = MethodCode_LockForConvert + ExpErrCode)]
        public virtual BusinessResult LockForConvert(Guid companyChainId, string triggerDataArea) {

            // Locks every area of one company for conversion, not a single area. The work is done
            // by LockForCompany after all the constraints pass.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("DataArea");

            // 情報設定
            methodContext.TargetCompanyChainId = companyChainId;
            // TriggerDataArea is also given to DataAreaConstraintAreaAdminAuthority below, so the
            // authority check is made against that area.
            methodContext.TriggerDataArea = triggerDataArea;

            // 情報設定
            methodContext.MethodCode = MethodCode_LockForConvert;
            // The false passed to DataAreaConstraintExistForCompany here differs from the true
            // used in VerifyDataVersions_Internal. The three company-level constraints after it
            // must also pass before LockForCompany runs.
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority() {
                // アプリのメンテナンスでコンバート可能
                IgnoreIfSystemAdminLimited = true
            });
            methodContext.Constraints.Add(new DataAreaConstraintAreaAdminAuthority(triggerDataArea));
            methodContext.Constraints.Add(new DataAreaConstraintExistForCompany(false));
            methodContext.Constraints.Add(new DataAreaConstraintStatusForCompany());
            methodContext.Constraints.Add(new DataAreaConstraintCompanyNotUsed());
            methodContext.Constraints.Add(new DataAreaConstraintCompanyNotRunning());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 処理
            methodContext.LockForCompany();

            return businessResult;
        }

        /// <summary>
        /// 会社のアンロック（コンバート用）
        /// </summary>
        /// <param name="companyChainId">会社識別ID</param>
        /// <param name="triggerDataArea">起点となるデータ領域</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Unlock, Subject = "会社領域", ErrCode = MethodCode_UnlockForConvert + ExpErrCode)]
        public virtual BusinessResult UnlockForConvert(Guid companyChainId, string triggerDataArea) {

            // Counterpart of LockForConvert, keyed by the same company ID and trigger area.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("DataArea");

            // 情報設定
            methodContext.TargetCompanyChainId = companyChainId;
            methodContext.TriggerDataArea = triggerDataArea;

            // 情報設定
            methodContext.MethodCode = MethodCode_UnlockForConvert;
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new ConstraintSystemAdminAuthority() {
                // アプリのメンテナンスでコンバート可能
                IgnoreIfSystemAdminLimited = true
            });
            methodContext.Constraints.Add(new DataAreaConstraintAreaAdminAuthority(triggerDataArea));
            // Only the version, logon, authority and existence constraints apply. The status,
            // not-used and not-running checks of LockForConvert are left out, so UnlockForCompany
            // runs whatever those conditions are.
            methodContext.Constraints.Add(new DataAreaConstraintExistForCompany(false));
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 処理
            methodContext.UnlockForCompany();

            return businessResult;
        }

        /// <summary>
        /// 会社領域コンバート
        /// </summary>
        /// <param name="beSetup">領域情報</param>
        /// <returns>業務実行結果。成功時はコンバート後のデータ領域。失敗時はnull</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "データ領域のコンバート",
            ErrCode = MethodCode_Convert + ExpErrCode), 
            OperationLogEntry(OperationLogType.RestoreOrRecover, 
                "データ領域[@DataArea]を[@DataVersion]にコンバート", SystemArea = true)]
        public virtual BusinessEntityResult<BECommonDataArea> Convert(BECommonDataAreaSetup beSetup) {

            // Converts one area's data and add-ins to the configured data version, in a new
            // session with a transaction, under the "DataArea" serialization.
            BusinessEntityResult<BECommonDataArea> businessResult = new BusinessEntityResult<BECommonDataArea>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // 登録プロセスを直列化
            SyncronizeProcess("DataArea");

            methodContext.SetupInfo = beSetup;
            methodContext.MethodCode = MethodCode_Convert;
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintSetupArgs());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // The null-conditional lets this constraint be built even when beSetup is null.
            // beSetup itself is dereferenced only after CheckConstraints has passed.
            methodContext.Constraints.Add(new DataAreaConstraintAreaAdminAuthority(beSetup?.ConvertTriggerDataArea));
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            // Requires the Lock status, which Lock sets for a single area, so an area that is not
            // locked is rejected before conversion.
            methodContext.Constraints.Add(new DataAreaConstraintStatus(DataAreaStatus.Lock));
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // status is what ConvertDataArea receives. With KeepDataAreaStatus false it is
            // Running; with KeepDataAreaStatus true it is null.
            DataAreaStatus? status = DataAreaStatus.Running;
            if (beSetup.KeepDataAreaStatus) {
                // ステータスを更新しない
                status = null;
            }

            // A false result from either step returns the result as the context left it.
            // ConvertAddins runs only after ConvertDataArea succeeds, and the pools are cleared
            // only when both succeed.
            if (!methodContext.ConvertDataArea(status, true)) {
                return businessResult;
            }

            if (!methodContext.ConvertAddins()) {
                return businessResult;
            }

            // 配布情報が更新されるので、それを見に行っているプールをクリア
            DatabaseFactory.ClearAllPools();

            // Target comes from the context's Source after conversion. Its Name and DataVersion
            // fill the @DataArea and @DataVersion placeholders, so the log shows the version
            // actually stored on the converted entity.
            businessResult.Target = methodContext.Source;
            context.SetOpLogSummary("@DataArea", businessResult.Target.Name);
            context.SetOpLogSummary("@DataVersion", businessResult.Target.DataVersion);

            return businessResult;
        }

        /// <summary>
        /// 会社領域組合せ整合性チェック
        /// </summary>
        /// <param name="companyChainId">会社識別ID</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Check, Subject = "会社領域のデータバージョン", ErrCode = MethodCode_VerifyDataVersions_Internal + ExpErrCode)]
        internal BIDataAreaVersionResult VerifyDataVersions_Internal(Guid companyChainId) {

            // Read-only consistency check across the areas of one company. It opens a session
            // without a transaction or serialization.
            BIDataAreaVersionResult businessResult = new BIDataAreaVersionResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // 情報設定
            methodContext.TargetCompanyChainId = companyChainId;
            methodContext.MethodCode = MethodCode_VerifyDataVersions_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            // DataAreaConstraintExistForCompany is built with true here, unlike the false used by
            // the two convert-lock methods.
            methodContext.Constraints.Add(new DataAreaConstraintExistForCompany(true));
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 処理
            ((BusinessBoolResult)businessResult).BusinessValue = methodContext.VerifyDataVersions();

            return businessResult;
        }

        /// <summary>
        /// リカバリ先領域の入力チェック
        /// </summary>
        /// <param name="backupDataVersion">バックアップのデータバージョン</param>
        /// <param name="backupCompanyChainId">バックアップの会社識別ID</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Check, Subject = "リカバリ先領域", ErrCode = MethodCode_ValidateRecoveryTarget + ExpErrCode)]
        public virtual BusinessResult ValidateRecoveryTarget(string backupDataVersion, Guid backupCompanyChainId) {

            // Validates a recovery target against backup metadata and performs no changes.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // 情報設定
            var settings = new BackupSettings();

            // The backup's data version and company chain ID are packed into BackupSettings under
            // the keys "dataversion" and "compchainid". The Guid is stored in its default string
            // form of 32 hex digits in hyphenated groups, which the backup constraints read from
            // the context.
            settings.SetValue("dataversion", backupDataVersion);
            settings.SetValue("compchainid", backupCompanyChainId.ToString());

            methodContext.BackupSettings = settings;
            methodContext.MethodCode = MethodCode_ValidateRecoveryTarget;
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaConstraintBackupDataVersion());
            methodContext.Constraints.Add(new DataAreaConstraintRecoveryTarget());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // Validation is the whole job. The result is returned the same way whether the checks
            // passed or failed, so callers have to read its Status.
            return businessResult;
        }

        /// <summary>
        /// リカバリ先領域のアドイン情報を作成する
        /// </summary>
        /// <param name="beAddin">アドイン情報</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Create, Subject = "リカバリ先領域のアドイン情報", ErrCode = MethodCode_CreateAddinWithRecovery_Internal + ExpErrCode)]
        internal BusinessResult CreateAddinWithRecovery_Internal(BECommonDataAreaAddin beAddin) {

            // Creates the add-in information for a recovery target area, in a new session with a
            // transaction and without serialization.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            // The add-in entity is stored as AddinInfo, and CreateDataAreaAddinWithRecovery reads
            // it from the context rather than from an argument.
            methodContext.AddinInfo = beAddin;
            methodContext.MethodCode = MethodCode_CreateAddinWithRecovery_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            methodContext.CreateDataAreaAddinWithRecovery();

            return businessResult;
        }

        /// <summary>
        /// リカバリ先領域のアドイン情報の領域別情報部分を削除
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <param name="addinIds">アドインIDのリスト</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Erase, Subject = "リカバリ先領域のアドイン情報", ErrCode = MethodCode_EraseAddinsWithRecovery_Internal + ExpErrCode)]
        internal BusinessResult EraseAddinsWithRecovery_Internal(string dataArea, List<string> addinIds) {

            // Removes the area-specific add-in rows for the given IDs on a recovery target.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_EraseAddinsWithRecovery_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // Only the logon and target-name constraints run. addinIds goes to the context exactly
            // as passed.
            methodContext.EraseDataAreaAddinsWithRecovery(addinIds);

            return businessResult;
        }

        /// <summary>
        /// リカバリ先領域のコンバートを実行
        /// </summary>
        /// <param name="beSetup">領域情報</param>
        /// <returns>業務実行結果</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "リカバリ先領域のコンバート", ErrCode = MethodCode_ConvertWithRecovery_Internal + ExpErrCode)]
        internal BusinessResult ConvertWithRecovery_Internal(BECommonDataAreaSetup beSetup) {

            // Converts a recovery target. Compared with Convert, there is no setup-argument,
            // authority or Lock-status constraint, no serialization and no pool clearing, and no
            // Target or log summary is set.
            BusinessResult businessResult = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            // セッションを開く、トランザクションを開始
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            methodContext.SetupInfo = beSetup;
            methodContext.MethodCode = MethodCode_ConvertWithRecovery_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintVersionSettings());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaConstraintExist());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // ConvertDataAreaWithRecovery works from the setup stored on the context as SetupInfo.
            methodContext.ConvertDataAreaWithRecovery();

            return businessResult;
        }

        #endregion

        #region -- IBCCommonDataAreaInternal --

        /// <summary>
        /// 同じeDOCサーバーの情報を他領域から変更（他モジュールが内部で使用）
        /// </summary>
        [MethodException(ExceptionVerbType.BatchModify, Subject = "eDOCサーバー名", ErrCode = MethodCode_ChangeEDocServerName + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Modify, "eDOCサーバー名を変更", SystemArea = true)]
        public virtual BusinessIntResult ChangeEDocServerName(string dataArea, string oldName, string newName) {

            // Renames the eDOC server recorded for an area, in a new session where this method
            // starts no transaction.
            BusinessIntResult businessResult = new BusinessIntResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None);

            // The area name must pass the name and existence constraints. After the change,
            // SystemOpLogDataArea is set to that same area; an exception from ChangeEDocServerName
            // leaves it unset. BusinessValue holds the integer that ChangeEDocServerName returns.
            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_ChangeEDocServerName;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintTargetName());
            methodContext.Constraints.Add(new DataAreaExceptionConstraintExist());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // 処理開始
            businessResult.BusinessValue = methodContext.ChangeEDocServerName(oldName, newName);

            // 操作ログの出力先領域を設定
            context.SystemOpLogDataArea = dataArea;

            return businessResult;
        }

        /// <summary>
        /// アドイン情報の削除（他モジュールが内部で使用）
        /// </summary>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_ClearAddin_Internal + ExpErrCode)]
        internal BusinessResult ClearAddin_Internal(string dataArea, string addinId) {

            // Internal removal of one add-in's information for an area, within a transaction, with
            // only logon checked.
            BusinessResult businessResult = new BusinessResult();
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext(businessResult);

            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 対象情報設定
            methodContext.TargetName = dataArea;
            methodContext.MethodCode = MethodCode_ClearAddin_Internal;
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // メソッドの処理条件を満たすかチェック
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error) {
                return businessResult;
            }

            // dataArea is stored as the target and is also passed explicitly with addinId to
            // ClearAddin.
            methodContext.ClearAddin(dataArea, addinId);

            return businessResult;
        }

        #endregion

        #region -- システム領域情報登録用Internal

        /// <summary>
        /// システム領域情報登録用Internal
        /// </summary>
        /// <param name="commonDataVersion">共通DBデータバージョン</param>
        /// <returns>false:すでに作成済み</returns>
        [MethodException(ExceptionVerbType.Create, Subject = "システム領域情報", ErrCode = MethodCode_CreateSystemAreaInfo_Internal + ExpErrCode)]
        internal bool CreateSystemAreaInfo_Internal(string commonDataVersion) {

            // Bypasses the result-and-constraint pattern. The context is built without a result
            // object, and the bool from CreateSystemAreaInfo is returned directly to the caller.
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext();
            OpenSystemSession(SessionBehavior.OpenIfNot);

            return methodContext.CreateSystemAreaInfo(commonDataVersion);
        }

        /// <summary>
        /// 対象領域名での取得
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <returns>該当データ領域情報。なければnull</returns>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_GetByName_Internal + ExpErrCode)]
        public virtual BECommonDataArea GetByName_Internal(string dataArea, DataAreaStatus? status, bool ignoreUnitId = false) {

            // Direct lookup with no result wrapper and no constraint checks. A missing row comes
            // back as null, not as an error result.
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext();
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // ignoreUnitId defaults to false and is passed through unchanged. CompleteCreation
            // calls the context's GetByName with false as well.
            var entity = methodContext.GetByName(dataArea, ignoreUnitId);
            if (entity == null) {
                return null;
            }
            // ステータスが渡されている場合はフィルタリング
            if (status != null && entity.Status != status.Value) {
                // A status mismatch is mapped to null, the same as a missing row, so callers
                // cannot tell the two cases apart. For example, status Running against a stored
                // Lock row returns null, while a null status returns the row whatever its status.
                return null;
            }

            return entity;
        }

        /// <summary>
        /// すべてのデータ領域情報取得
        /// </summary>
        /// <returns>該当データ領域情報。なければnull</returns>
        [MethodException(ExceptionVerbType.Get, Subject = "すべてのデータ領域情報", ErrCode = MethodCode_GetAll_Internal + ExpErrCode)]
        public virtual List<BECommonDataArea> GetAll_Internal(DataAreaStatus? status = null) {

            // Direct lookup with no constraint checks. status defaults to null and is passed
            // through to GetAll unchanged.
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext();
            OpenSystemSession(SessionBehavior.OpenIfNot);

            return methodContext.GetAll(status);
        }

        /// <summary>
        /// すべてのデータ領域情報取得（別アプリケーションが扱う領域も対象とする）
        /// </summary>
        /// <returns>該当データ領域情報。なければnull</returns>
        [MethodException(ExceptionVerbType.Get, Subject = "すべてのデータ領域情報", ErrCode = MethodCode_GetAllForOtherApp_Internal + ExpErrCode)]
        List<BECommonDataArea> IBCCommonDataAreaInternal.GetAllForOtherApp_Internal(DataAreaStatus? status, string unitId) {

            // This is an explicit interface implementation, so it can only be called through
            // IBCCommonDataAreaInternal. It uses the GetAll overload that also takes unitId.
            BCCommonDataAreaMethodContext methodContext = new BCCommonDataAreaMethodContext();
            OpenSystemSession(SessionBehavior.OpenIfNot);

            return methodContext.GetAll(status, unitId);
        }

        #endregion

    }

}
