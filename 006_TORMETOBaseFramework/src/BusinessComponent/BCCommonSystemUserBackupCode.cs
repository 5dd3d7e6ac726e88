/*
 * Manages system users' backup codes: Create replaces a user's codes with a freshly generated set,
 * Modify updates one code, Erase deletes all of a user's codes, Find and Get read them, and Unlock
 * releases an exclusive lock by id. Each public method builds a
 * BCCommonSystemUserBackupCodeMethodContext around its result object, registers constraint
 * objects, opens a system session, and runs CheckConstraints before any data call. When that
 * status is Fault, the method returns the result at once. The writing methods also call
 * SyncronizeProcess with the context's one fixed LockName before the checks run. Database key
 * violations raised by the context become constraint errors on the same result when the constraint
 * name is one of the known keys; any other violation is rethrown.
 */
using System.Collections.Generic;
using TORMETO.BusinessComponent;
using TORMETO.COM.BaseListCommon;
using TORMETO.BaseFramework.DataAccess;


namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザーバックアップコード
    /// ビジネスコンポーネントのpublicインターフェース
    /// </summary>
    [ExceptionContext("システムユーザーバックアップコード", "BCSBC", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public sealed class BCCommonSystemUserBackupCode : BusinessComponentBase,
                                                       IBCCommonSystemUserBackupCode,
                                                       IBCCommonSystemUserBackupCodeInternal
    {
        #region コンポーネント定数

        /// <summary>
        /// Code is joined with a method suffix and ExpErrCode to build the identifiers. For
        /// example, Create's MethodCode is "BCSBC" + "010" = "BCSBC010", and its ErrCode is
        /// "BCSBC010" + "900" = "BCSBC010900".
        /// </summary>
        internal const string Code = "BCSBC";
        internal const string Name = "システムユーザーバックアップコード";
        internal const string ExpErrCode = "900";

        /// <summary>
        /// These names are compared with the Constraint property of caught database exceptions to
        /// decide which failures become business errors. If a name here does not match, the
        /// exception propagates instead.
        /// </summary>
        private const string PK_SystemUserBackupCode = "PK_SystemUserBackupCode";
        private const string FK_SystemUserBackupCode_SystemUserId = "FK_SystemUserBackupCode_SystemUserId";

        private const string MethodCode_Create = Code + "010";
        private const string MethodCode_Modify = Code + "020";
        private const string MethodCode_Erase = Code + "030";
        private const string MethodCode_Find = Code + "050";
        private const string MethodCode_Get = Code + "060";
        private const string MethodCode_Unlock = Code + "100";
        #endregion

        #region "Create"

        /// <summary>
        /// バックアップコードの新規登録
        /// </summary>
        /// <returns>登録に成功した場合、<c>BusinessStatus.Success</c>を返します。なんらかの理由で登録に失敗した場合、
        /// metodcodeにはことなる値か設定されます。</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + "010" + ExpErrCode)]
        // 操作ログ
        [OperationLogEntry(OperationLogType.Insert,
                  "システムユーザー[@SystemUserId]のバックアップコードを作成",
                  SystemArea = true)]
        public BusinessEntityResult<List<BECommonSystemUserBackupCode>> Create(string userId)
        {
            // This instance is passed to the method context below. Every early exit returns it
            // after CheckConstraints or mtc.SetConstraintError, so errors are expected to be found
            // on it.
            var result = new BusinessEntityResult<List<BECommonSystemUserBackupCode>>();

            // ビジネスコンポーネント操作文脈
            var bpc = CallContextAccessor.GetBPContext();

            // メソッド操作文脈
            BCCommonSystemUserBackupCodeMethodContext mtc = new BCCommonSystemUserBackupCodeMethodContext(result);
            mtc.MethodCode = MethodCode_Create;

            // 直接入力値
            mtc.TargetUserId = userId;

            // 制約検査オブジェクトの作成
            mtc.Constraints.Add(new SystemUserBackupCodeExceptionConstraintTargetUserId());
            // Create checks only the given user id and the logon state. Unlike Modify and Erase,
            // it does not compare the id with the logged-on user.
            mtc.Constraints.Add(new ExceptionConstraintLoggedOn());    // ログオン状態チェック

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 擬似一意制約系
            SyncronizeProcess(mtc.LockName);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // mtc.Create deletes the user's existing codes before inserting ten new ones, after
            // the transaction was requested by OpenSystemSession above.
            try
            {
                // データ操作 -----------------------------
                result.Target = mtc.Create();
            }
            catch (DuplicateKeyConstraintException dkexp)
            {
                // A primary-key duplicate becomes unique error 001, with the user id in the
                // message. Any other duplicate-key constraint is rethrown.
                if (dkexp.Constraint == PK_SystemUserBackupCode)
                {
                    // 主キー
                    mtc.SetConstraintError(new ConstraintUnique("001", "SystemUserId '" + userId + "' のバックアップコードは既に登録されています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }
            catch (ReferenceConstraintException rcexp)
            {
                // A foreign-key failure on SystemUserId means the user row is absent, and it is
                // reported as reference error 002.
                if (rcexp.Constraint == FK_SystemUserBackupCode_SystemUserId)
                {
                    // 外部参照キー
                    mtc.SetConstraintError(new ConstraintReferenceTo("002", "要求されたシステムユーザーは存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }

            // 操作ログ
            if (result.Target.Count > 0)
            {
                // This is written only when at least one code came back. It fills the
                // @SystemUserId placeholder of the OperationLogEntry message from the first code.
                bpc.SetOpLogSummary("@SystemUserId", result.Target[0].SystemUserId);
            }

            return result;
        }
        #endregion

        #region "Modify"

        /// <summary>
        /// バックアップコードの更新
        /// </summary>
        /// <returns>登録に成功した場合、<c>BusinessStatus.Success</c>を返します。なんらかの理由で登録に失敗した場合、
        /// metodcodeにはことなる値か設定されます。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = Code + "020" + ExpErrCode)]
        // 操作ログ
        [OperationLogEntry(OperationLogType.Update,
                  "システムユーザー[@SystemUserId]のバックアップコードを修正",
                  SystemArea = true)]
        public BusinessEntityResult<BECommonSystemUserBackupCode> Modify(BECommonSystemUserBackupCode beSystemUserBackupCode)
        {
            // Modify updates one stored code identified by the entity's MultipleKey, which
            // Retrieve reads as SystemUserId (StringKey1) and Code (StringKey2).
            var result = new BusinessEntityResult<BECommonSystemUserBackupCode>();

            // ビジネスコンポーネント操作文脈
            var bpc = CallContextAccessor.GetBPContext();

            // メソッド操作文脈
            var mtc = new BCCommonSystemUserBackupCodeMethodContext(result);
            mtc.MethodCode = MethodCode_Modify;

            // 直接入力値
            mtc.Target = beSystemUserBackupCode;

            // ターゲットの複合キー
            mtc.TargetMultipleKey= beSystemUserBackupCode?.MultipleKey;

            // 制約検査オブジェクトの作成
            mtc.Constraints.Add(new ExceptionConstraintNotNull());  // NULLチェック
            mtc.Constraints.Add(new ExceptionConstraintSpec());         // 型・サイズチェック
            mtc.Constraints.Add(new ExceptionConstraintLoggedOn());    // ログオン状態チェック
            // Because Target is set, TargetUserId resolves to Target.SystemUserId. A caller can
            // therefore modify only codes whose user id matches their logon id, compared ignoring
            // case.
            mtc.Constraints.Add(new SystemUserBackupCodeExceptionConstraintUserId());   // SystemUserIdが一致するかどうか
            mtc.Constraints.Add(new ConstraintBeginLock());             // ロック状態チェック
            mtc.Constraints.Add(new ConstraintExist());                 // 存在チェック

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 擬似一意制約系
            SyncronizeProcess(mtc.LockName);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // Only foreign-key failures are translated here. A duplicate-key exception from the
            // update is not caught and propagates to the caller.
            try
            {
                // データ操作 -----------------------------
                result.Target = mtc.Modify();
            }
            catch (ReferenceConstraintException rcexp)
            {
                if (rcexp.Constraint == FK_SystemUserBackupCode_SystemUserId)
                {
                    // 外部参照キー
                    mtc.SetConstraintError(new ConstraintReferenceTo("001", "要求されたシステムユーザーは存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }

            // 操作ログ
            mtc.Unlock();
            // The summary and detail come from the entity returned by the data layer.
            // SetOpLogDetail compares it with mtc.Source, or with an empty entity when no Source
            // was set.
            bpc.SetOpLogSummary("@SystemUserId", result.Target.SystemUserId);
            mtc.SetOpLogDetail(result.Target);
            return result;
        }

        #endregion

        #region "Erase"

        /// <summary>
        /// バックアップコードの削除
        /// </summary>
        /// <returns>登録に成功した場合、<c>BusinessStatus.Success</c>を返します。なんらかの理由で登録に失敗した場合、
        /// metodcodeにはことなる値か設定されます。</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + "030" + ExpErrCode)]
        // 操作ログ
        [OperationLogEntry(OperationLogType.Delete,
                 "システムユーザー[@SystemUserId]のバックアップコードを削除",
                 SystemArea = true)]
        public BusinessResult Erase(string userId)
        {
            // Erase removes every backup code of one user, not a single code. It requires that
            // user to be the logged-on user and to have at least one code.
            var result = new BusinessResult();

            // ビジネスコンポーネント操作文脈
            var bpc = CallContextAccessor.GetBPContext();

            // メソッド操作文脈
            var mtc = new BCCommonSystemUserBackupCodeMethodContext(result);
            mtc.MethodCode = MethodCode_Erase;

            // 直接入力値
            mtc.TargetUserId = userId;

            // 制約検査オブジェクトの作成
            mtc.Constraints.Add(new SystemUserBackupCodeExceptionConstraintTargetUserId());
            mtc.Constraints.Add(new ExceptionConstraintLoggedOn());    // ログオン状態チェック
            mtc.Constraints.Add(new SystemUserBackupCodeExceptionConstraintUserId());   // SystemUserIdが一致するかどうか
            // This check runs a Find on the user's codes and records error 300 when none exist. It
            // also replaces mtc.Condition.
            mtc.Constraints.Add(new SystemUserBackupCodesConstraintExist());             // 存在チェック

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 擬似一意制約系
            SyncronizeProcess(mtc.LockName);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // データ操作 -----------------------------
            mtc.Erase();

            // 操作ログ
            mtc.Unlock();
            // TargetUserId here is the stored userId, because Erase never sets Target.
            bpc.SetOpLogSummary("@SystemUserId", mtc.TargetUserId);
            return result;
        }
        #endregion

        #region "Find"

        /// <summary>
        /// バックアップコードの検索
        /// </summary>
        /// <returns>検索結果を含むBusinessEntityResultインスタンス</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + "050" + ExpErrCode)]
        public BusinessEntityResult<List<BECommonSystemUserBackupCode>> Find(BECommonSystemUserBackupCodeCondition beCondition)
        {
            // Find is read-only: the session is opened without a transaction behavior, and no
            // SyncronizeProcess call is made.
            var result = new BusinessEntityResult<List<BECommonSystemUserBackupCode>>();

            // メソッド操作文脈
            var mtc = new BCCommonSystemUserBackupCodeMethodContext(result);
            mtc.MethodCode = MethodCode_Find;

            // 直接入力値
            mtc.Condition = beCondition;

            // 制約検査オブジェクトの作成
            mtc.Constraints.Add(new ExceptionConstraintConditionNotNull());
            mtc.Constraints.Add(new ExceptionConstraintConditionSpec());

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // データ操作 -----------------------------
            result.Target = mtc.Find();
            return result;
        }
        #endregion

        #region "Get"

        /// <summary>
        /// バックアップコードを取得します。
        /// </summary>
        /// <returns>取得したシステムユーザーバックアップコードエンティティのインスタンスと、占有制約を発見した場合は<c>BEExclusiveRecord</c>の
        /// インスタンスを含む<c>BusinessEntityResultInstance</c>のインスタンス</returns>
        [MethodException(ExceptionVerbType.Get, ErrCode = Code + "060" + ExpErrCode)]
        public BusinessEntityWithLockResult<BECommonSystemUserBackupCode> Get(BECommonSystemUserBackupCode beSystemUserBackupCode, bool forUpdate)
        {
            // forUpdate adds the lock check and begins a transaction. Without it, only existence
            // is checked and TransactionBehavior.None is passed.
            BusinessEntityWithLockResult<BECommonSystemUserBackupCode> result = new BusinessEntityWithLockResult<BECommonSystemUserBackupCode>();

            // メソッド操作文脈
            var mtc = new BCCommonSystemUserBackupCodeMethodContext(result);
            mtc.MethodCode = MethodCode_Get;
            mtc.Target = beSystemUserBackupCode;
            mtc.TargetMultipleKey = beSystemUserBackupCode?.MultipleKey;

            // 制約検査オブジェクトの作成
            if (forUpdate)
            {
                mtc.Constraints.Add(new ConstraintBeginLock());    // ロック状態
            }
            mtc.Constraints.Add(new ConstraintExist(false));   // 存在チェック

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot, forUpdate ? TransactionBehavior.Begin : TransactionBehavior.None);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // データ操作 -----------------------------
            result.Target = mtc.Source;
            // Get never calls Retrieve itself, so Source and ExclusiveRecord are returned as they
            // stand after CheckConstraints.
            result.ExclusiveRecord = mtc.ExclusiveRecord;
            return result;
        }
        #endregion

        #region "Unlock"

        /// <summary>
        /// IDを指定して、占有制約の解放を行います。
        /// </summary>
        /// <returns>占有制約の解放に成功した場合、<c>BusinessStatus.Success</c>を返します。なんらかの理由で登録に失敗した場合、
        /// <c>BusinessStatus.Fault</c>が返され、metodcodeにはことなる値か設定されます。</returns>
        [MethodException(ExceptionVerbType.Unlock, ErrCode = Code + "100" + ExpErrCode)]
        public BusinessResult Unlock(
            int id)
        {
            // This method adds no constraints before CheckConstraints. On success it returns the
            // exclusive-record component's own result, not this instance.
            var result = new BIExclusiveRecordResult();

            // メソッド操作文脈
            var mtc = new BCCommonSystemUserBackupCodeMethodContext(result);
            mtc.MethodCode = MethodCode_Unlock;

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // The lock is identified by the given id together with the context's fixed LockName.
            return mtc.Unlock(id);
        }
        #endregion
    }
}
