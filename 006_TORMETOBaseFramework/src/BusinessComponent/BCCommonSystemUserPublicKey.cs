/*
 * Create, modify, erase, find, get and unlock operations for system user public key records. Each
 * operation sets up a BCCommonSystemUserPublicKeyMethodContext with its method code, target or
 * condition and constraints, then opens the system session. Writes also synchronize on the
 * context's lock name. A Failure from the constraint check returns the result before any data
 * work. Every write also registers a logged-on constraint and
 * SystemUserPublicKeyExceptionConstraintUserId, which throws when the entity's SystemUserId is not
 * the logged-on user's. Find and Find_Internal share FindCore and differ only in method code and
 * in Find calling ClearPublicKey on each returned entity. Constraint violations raised by the data
 * layer on create and modify are matched by name and turned into constraint errors.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /*
     * ==========================================================================
        * システムユーザー公開鍵マスタのビジネスロジックを実装するクラス
        * ==========================================================================
        */
    [ExceptionContext("システムユーザー公開鍵", "BCSPK", ServerLayerType.BusinessComponent)]
    [LoggingContext()]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext()]
    public sealed class BCCommonSystemUserPublicKey : BusinessComponentBase, IBCCommonSystemUserPublicKey, IBCCommonSystemUserPublicKeyInternal
    {
        #region メンバ変数

        // コンポーネント・名称
        internal const string Code = "BCSPK";
        /// <summary>
        /// Code and ExpErrCode build each ErrCode, for example "BCSPK" + "051" + "900" =
        /// "BCSPK051900" for Find_Internal.
        /// </summary>
        internal const string Name = "システムユーザー公開鍵";

        // 例外エラーコード
        internal const string ExpErrCode = "900";

        #endregion

        #region 制約定義

        // 一意制約
        private const string PK_SystemUserPublicKey = "PK_SystemUserPublicKey";

        // 外部キー制約
        private const string FK_SystemUserPublicKey_SystemUserId = "FK_SystemUserPublicKey_SystemUserId";

        #endregion

        #region メソッドコード定義

        // メソッドコード
        private const string MethodCode_Create = "BCSPK010";
        private const string MethodCode_Modify = "BCSPK020";
        private const string MethodCode_Erase = "BCSPK030";
        private const string MethodCode_Find = "BCSPK050";
        /// <summary>
        /// Find and Find_Internal pass different codes into FindCore, so the two entry points are
        /// told apart by 050 and 051 although they run the same query.
        /// </summary>
        private const string MethodCode_Find_Internal = "BCSPK051";
        private const string MethodCode_Get = "BCSPK060";
        private const string MethodCode_Unlock = "BCSPK100";

        #endregion

        #region Create(BECommonSystemUserPublicKey beSystemUserPublicKey)
        /// <summary>
        /// システムユーザー公開鍵を作成する
        /// </summary>
        /// <param name="beSystemUserPublicKey">作成するシステムユーザー公開鍵</param>
        /// <returns>作成後のシステムユーザー公開鍵</returns>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + "010" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Create, "システムユーザー[@SystemUserId]の公開鍵を作成", SystemArea = true)]
        public BusinessEntityResult<BECommonSystemUserPublicKey> Create(BECommonSystemUserPublicKey beSystemUserPublicKey)
        {
            // コンテキストの取得
            BusinessEntityResult<BECommonSystemUserPublicKey> result = new BusinessEntityResult<BECommonSystemUserPublicKey>();
            // Written to only after a successful insert.
            BPContext loggingContext = CallContextAccessor.GetBPContext();

            // メソッドコンテキストの取得
            BCCommonSystemUserPublicKeyMethodContext methodContext = new BCCommonSystemUserPublicKeyMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserPublicKey.MethodCode_Create;
            // Create sets no TargetMultipleKey, whereas Modify and Get do.
            methodContext.Target = beSystemUserPublicKey;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            // Beyond the not-null and spec constraints, public key writes require a logged-on user
            // and a SystemUserId equal to that user's id, compared ignoring case.
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemUserPublicKeyExceptionConstraintUserId());

            // データベースに接続し、
            // トランザクションを開始します。
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 処理の同期化（入力データに処理キーなどが存在する場合は、処理キーごとに排他する。コレクションの場合、複数の処理キーが存在しうるので
            // 全部の処理キーのセットごとにロックをかける必要がある。このとき、処理キーが含まれていなければ、仕様上「デッドロックの危険性あり」と
            // 仕様書に明記することを条件に全体ロックをかけてもよい）
            SyncronizeProcess(methodContext.LockName);

            // 制約条件（【ほんとうに】守らなければならないルール　input-outputだけを見て返すことが可能なもの）
            if (methodContext.CheckConstraints().Status == BusinessStatus.Failure)
            {
                // A failed check returns before the insert, leaving result.Target unset and the
                // log summary untouched.
                return result;
            }


            // 新規登録を実行する
            try
            {
                // The entity returned by the insert becomes result.Target and feeds the log
                // summary and detail.
                result.Target = methodContext.Create();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == BCCommonSystemUserPublicKey.PK_SystemUserPublicKey)
                {
                    // Only the primary key is handled as a duplicate; the message embeds the
                    // entity's SystemUserId, so for "u01" it names 'u01'.
                    methodContext.SetConstraintError(new ConstraintUnique("001", "SystemUserId '" + beSystemUserPublicKey.SystemUserId + "' の公開鍵は既に登録されています。"));
                    return result;
                }
                else
                {
                    // Any other duplicate key violation is rethrown with its stack intact.
                    throw;
                }
            }
            catch (ReferenceConstraintException ex)
            {
                // A missing referenced system user is reported as ConstraintReferenceTo 001, the
                // same code and message as the mail account component.
                if (ex.Constraint == BCCommonSystemUserPublicKey.FK_SystemUserPublicKey_SystemUserId)
                {
                    methodContext.SetConstraintError(new ConstraintReferenceTo("001", "要求されたシステムユーザーは存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }

            // 操作ログコンテキストを設定する（操作ログ定義ファイルを使用するときのみ）
            loggingContext.SetOpLogSummary("@SystemUserId", result.Target.SystemUserId);
            // Only @SystemUserId is set because it is the only placeholder in this component's
            // operation log texts.
            methodContext.SetOpLogDetail(result.Target);

            // 戻り値を設定する
            return result;
        }
        #endregion

        #region Modify(BECommonSystemUserPublicKey beSystemUserPublicKey)

        /// <summary>
        /// システムユーザー公開鍵を修正する
        /// </summary>
        /// <param name="beSystemUserPublicKey">修正するシステムユーザー公開鍵</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Modify, ErrCode = Code + "020" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Modify, "システムユーザー[@SystemUserId]の公開鍵を修正", SystemArea = true)]
        public BusinessEntityResult<BECommonSystemUserPublicKey> Modify(BECommonSystemUserPublicKey beSystemUserPublicKey)
        {
            // コンテキストの取得
            BusinessEntityResult<BECommonSystemUserPublicKey> result = new BusinessEntityResult<BECommonSystemUserPublicKey>();
            BPContext loggingContext = CallContextAccessor.GetBPContext();

            // メソッドコンテキストの取得
            BCCommonSystemUserPublicKeyMethodContext methodContext = new BCCommonSystemUserPublicKeyMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserPublicKey.MethodCode_Modify;
            methodContext.Target = beSystemUserPublicKey;
            // The null-conditional reads MultipleKey only when the entity is not null, so a null
            // argument reaches the constraint check instead of throwing NullReferenceException
            // here.
            methodContext.TargetMultipleKey = beSystemUserPublicKey?.MultipleKey;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemUserPublicKeyExceptionConstraintUserId());
            // Lock and existence constraints come after the user id constraint; this Modify
            // registers no ConstraintUpdate, unlike the mail account Modify.
            methodContext.Constraints.Add(new ConstraintBeginLock());
            methodContext.Constraints.Add(new ConstraintExist());

            // データベースに接続し、
            // トランザクションを開始します。
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 処理の同期化（入力データに処理キーなどが存在する場合は、処理キーごとに排他する。コレクションの場合、複数の処理キーが存在しうるので
            // 全部の処理キーのセットごとにロックをかける必要がある。このとき、処理キーが含まれていなければ、仕様上「デッドロックの危険性あり」と
            // 仕様書に明記することを条件に全体ロックをかけてもよい）
            SyncronizeProcess(methodContext.LockName);

            // 制約条件（【ほんとうに】守らなければならないルール　input-outputだけを見て返すことが可能なもの）
            if (methodContext.CheckConstraints().Status == BusinessStatus.Failure)
            {
                // A failed check returns before the update, so methodContext.Unlock() below does
                // not run.
                return result;
            }

            // DataSet.Rowに対する編集（Insert, Update等）を行う
            try
            {
                // Only reference violations are caught around the update; a
                // DuplicateKeyConstraintException from it propagates.
                result.Target = methodContext.Modify();
            }
            catch (ReferenceConstraintException ex)
            {
                if (ex.Constraint == BCCommonSystemUserPublicKey.FK_SystemUserPublicKey_SystemUserId)
                {
                    methodContext.SetConstraintError(new ConstraintReferenceTo("001", "要求されたシステムユーザーは存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    // Other reference violations are rethrown unchanged.
                    throw;
                }
            }

            // 処理キーで取得できたら、必ず更新パラメータで更新する
            methodContext.Unlock();

            // 操作ログコンテキストを設定する（操作ログ定義ファイルを使用するときのみ）
            loggingContext.SetOpLogSummary("@SystemUserId", result.Target.SystemUserId);
            // Reached only after the update and methodContext.Unlock() succeeded.
            methodContext.SetOpLogDetail(result.Target);

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Erase(BECommonSystemUserPublicKey beSystemUserPublicKey)

        /// <summary>
        /// システムユーザー公開鍵を削除する
        /// </summary>
        /// <param name="beSystemUserPublicKey">削除するシステムユーザー公開鍵</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + "030" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Delete, "システムユーザー[@SystemUserId]の公開鍵を削除", SystemArea = true)]
        public BusinessResult Erase(BECommonSystemUserPublicKey beSystemUserPublicKey)
        {
            // コンテキストの取得
            BusinessResult result = new BusinessResult();
            BPContext loggingContext = CallContextAccessor.GetBPContext();

            // メソッドコンテキストの取得
            BCCommonSystemUserPublicKeyMethodContext methodContext = new BCCommonSystemUserPublicKeyMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserPublicKey.MethodCode_Erase;
            methodContext.Target = beSystemUserPublicKey;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(new SystemUserPublicKeyExceptionConstraintUserId());
            methodContext.Constraints.Add(new ConstraintBeginLock());
            // The same six constraints, in the same order, as Modify.
            methodContext.Constraints.Add(new ConstraintExist());

            // システムデータベースに接続し、
            // トランザクションを開始します。
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 処理の同期化（入力データに処理キーなどが存在する場合は、処理キーごとに排他する。コレクションの場合、複数の処理キーが存在しうるので
            // 全部の処理キーのセットごとにロックをかける必要がある。このとき、処理キーが含まれていなければ、仕様上「デッドロックの危険性あり」と
            // 仕様書に明記することを条件に全体ロックをかけてもよい）
            SyncronizeProcess(methodContext.LockName);

            // 制約条件（【ほんとうに】守らなければならないルール　input-outputだけを見て返すことが可能なもの）
            if (methodContext.CheckConstraints().Status == BusinessStatus.Failure)
            {
                // Returning on Failure leaves both the delete and the unlock undone.
                return result;
            }

            // 削除を実行する
            methodContext.Erase();

            // 処理キーで取得できたら、必ず更新パラメータで更新する
            methodContext.Unlock();

            // 操作ログコンテキストを設定する（操作ログ定義ファイルを使用するときのみ）
            loggingContext.SetOpLogSummary("@SystemUserId", methodContext.Source.SystemUserId);

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Find(BECommonSystemUserPublicKeyCondition condition)

        /// <summary>
        /// 条件に一致するシステムユーザー公開鍵を取得する（Public取得用）
        /// </summary>
        /// <param name="beCondition">取得条件となるシステムユーザー公開鍵条件エンティティ</param>
        /// <returns>条件に一致するシステムユーザー公開鍵の一覧</returns>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + "050" + ExpErrCode)]
        public BusinessEntityResult<List<BECommonSystemUserPublicKey>> Find(BECommonSystemUserPublicKeyCondition beCondition)
        {
            // FindCore runs the query under the public method code BCSPK050; the list in
            // result.Target is then edited in place.
            BusinessEntityResult<System.Collections.Generic.List<BECommonSystemUserPublicKey>> result = FindCore(beCondition, BCCommonSystemUserPublicKey.MethodCode_Find);
            List<BECommonSystemUserPublicKey> beKeyList = result.Target;
            // A failed check leaves Target null, and the result is returned unchanged.
            if (beKeyList == null)
            {
                return result;
            }
            // ClearPublicKey is called on every returned entity before the result leaves; the list
            // and its entities are the same objects FindCore returned, not copies.
            beKeyList.ForEach(bePublicKey =>
            {
                // 公開鍵を返さない
                bePublicKey.ClearPublicKey();
            });
            return result;
        }

        /// <summary>
        /// 条件に一致するシステムユーザー公開鍵を取得する（Private取得用）
        /// </summary>
        /// <param name="beCondition">取得条件となるシステムユーザー公開鍵条件エンティティ</param>
        /// <returns>条件に一致するシステムユーザー公開鍵の一覧</returns>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + "051" + ExpErrCode)]
        BusinessEntityResult<List<BECommonSystemUserPublicKey>> IBCCommonSystemUserPublicKeyInternal.Find_Internal(BECommonSystemUserPublicKeyCondition beCondition)
        {
            // As an explicit interface implementation this is reachable only through
            // IBCCommonSystemUserPublicKeyInternal, and it returns FindCore's result without the
            // ClearPublicKey step.
            return FindCore(beCondition, BCCommonSystemUserPublicKey.MethodCode_Find_Internal);
        }

        /// <summary>
        /// Shared body of both finds: condition-only constraints, a session without a transaction
        /// and no synchronization.
        /// </summary>
        private BusinessEntityResult<List<BECommonSystemUserPublicKey>> FindCore(BECommonSystemUserPublicKeyCondition beCondition, string methodCode)
        {
            // コンテキストの取得
            BusinessEntityResult<List<BECommonSystemUserPublicKey>> result = new BusinessEntityResult<List<BECommonSystemUserPublicKey>>();

            // メソッドコンテキストの取得
            BCCommonSystemUserPublicKeyMethodContext methodContext = new BCCommonSystemUserPublicKeyMethodContext(result);
            // The method code comes from the caller, either BCSPK050 or BCSPK051.
            methodContext.MethodCode = methodCode;
            methodContext.Condition = beCondition;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintConditionNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintConditionSpec());

            // データベースに接続し
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // 制約条件（【ほんとうに】守らなければならないルール　input-outputだけを見て返すことが可能なもの）
            if (methodContext.CheckConstraints().Status == BusinessStatus.Failure)
            {
                // Target stays null here, the case Find checks for before clearing keys.
                return result;
            }

            // コレクションに対する条件検索を行う
            result.Target = methodContext.Find();

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Get(BECommonSystemUserPublicKey beSystemUserPublicKey, bool forUpdate)

        /// <summary>
        /// システムユーザー公開鍵を取得する
        /// </summary>
        /// <param name="beSystemUserPublicKey">取得するシステムユーザー公開鍵のキー</param>
        /// <param name="forUpdate">更新目的で取得するかどうかを指定（true:更新目的、false:更新目的以外）</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Get, ErrCode = Code + "060" + ExpErrCode)]
        public BusinessEntityWithLockResult<BECommonSystemUserPublicKey> Get(BECommonSystemUserPublicKey beSystemUserPublicKey, bool forUpdate)
        {
            // コンテキストの取得
            BusinessEntityWithLockResult<BECommonSystemUserPublicKey> result = new BusinessEntityWithLockResult<BECommonSystemUserPublicKey>();

            // メソッドコンテキストの取得
            BCCommonSystemUserPublicKeyMethodContext methodContext = new BCCommonSystemUserPublicKeyMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserPublicKey.MethodCode_Get;
            methodContext.Target = beSystemUserPublicKey;
            // As in Modify, the multiple key is copied only when the entity is not null; Get works
            // from the entity and its key, not from an integer id as the mail account Get does.
            methodContext.TargetMultipleKey = beSystemUserPublicKey?.MultipleKey;

            // 制約を追加する
            if (forUpdate)
            {
                // Only a get for update registers ConstraintBeginLock and begins a transaction.
                methodContext.Constraints.Add(new ConstraintBeginLock());
            }
            // ConstraintExist is registered in both modes with the argument false.
            methodContext.Constraints.Add(new ConstraintExist(false));

            // システムデータベースに接続します
            if (forUpdate)      // forUpdate : 更新情報を同時に取得する場合
            {
                OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            }
            else
            {
                OpenSystemSession(SessionBehavior.OpenIfNot);
            }

            // 制約条件（【ほんとうに】守らなければならないルール　input-outputだけを見て返すことが可能なもの）
            if (methodContext.CheckConstraints().Status == BusinessStatus.Failure)
            {
                // On Failure neither Target nor ExclusiveRecord is copied into the result.
                return result;
            }

            // DataSet.Rowを取得する
            result.Target = methodContext.Source;
            // Target and ExclusiveRecord come from the context as they stand after the checks; no
            // query is made here.
            result.ExclusiveRecord = methodContext.ExclusiveRecord;

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Unlock(int id)
        /// <summary>
        /// 排他解除する
        /// </summary>
        /// <param name="id">取得するシステムユーザー公開鍵のキー</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Unlock, ErrCode = Code + "100" + ExpErrCode)]
        public BusinessResult Unlock(int id)
        {
            // コンテキストの取得
            BIExclusiveRecordResult result = new BIExclusiveRecordResult();

            // メソッドコンテキストの取得
            BCCommonSystemUserPublicKeyMethodContext methodContext = new BCCommonSystemUserPublicKeyMethodContext(result);
            // No target, id or constraint is set on the context; the id is only passed to Unlock
            // below.
            methodContext.MethodCode = BCCommonSystemUserPublicKey.MethodCode_Unlock;

            // システムデータベースに接続し、
            // トランザクションを開始します。
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 制約条件（【ほんとうに】守らなければならないルール　input-outputだけを見て返すことが可能なもの）
            if (methodContext.CheckConstraints().Status == BusinessStatus.Failure)
            {
                // On success the result of methodContext.Unlock(id) is returned in place of the
                // local result.
                return result;
            }

            // 処理キーで排他解除する
            return methodContext.Unlock(id);
        }

        #endregion
    }
}
