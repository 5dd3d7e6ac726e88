/*
 * Create, modify, erase, find, get and unlock operations for system user mail account records, all
 * following one sequence. Each public method builds a BCCommonSystemUserMailAccountMethodContext
 * around a fresh result and sets its method code and its target, condition or id. It then
 * registers constraint objects and opens the system session, with a transaction for writes and for
 * Get with forUpdate. Write methods also synchronize on the context's lock name. The method then
 * checks the constraints and returns the result unchanged on Failure; only after that does it hand
 * the insert, update, delete or select to the context. Unique and foreign key violations raised
 * during Create and Modify are matched by constraint name and turned into constraint errors on the
 * result; unmatched ones are rethrown. Write methods then fill the @SystemUserId and @Name
 * placeholders used in their OperationLogEntry texts.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /*
     * ==========================================================================
     * システムユーザーメールアカウントマスタのビジネスロジックを実装するクラス
     * ==========================================================================
     */
    [ExceptionContext("システムユーザーメールアカウント", "BCSMA", ServerLayerType.BusinessComponent)]
    [LoggingContext()]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext()]
    public class BCCommonSystemUserMailAccount: BusinessComponentBase, IBCCommonSystemUserMailAccount, IBCCommonSystemUserMailAccountInternal
    {
        #region メンバ変数

        // コンポーネント・名称
        internal const string Code = "BCSMA";
        /// <summary>
        /// Code and ExpErrCode are joined with a per-method number in each MethodException
        /// attribute, so Create's ErrCode is "BCSMA" + "010" + "900", giving "BCSMA010900", and
        /// Unlock's is "BCSMA100900".
        /// </summary>
        internal const string Name = "システムユーザーメールアカウント";
        
        // 例外エラーコード
        internal const string ExpErrCode = "900";

        #endregion

        #region 制約定義

        // 一意制約
        private const string PK_SystemUserMailAccount = "PK_SystemUserMailAccount";
        /// <summary>
        /// These names are compared by plain string equality with the Constraint property of the
        /// exceptions caught below, so each must match the database constraint name exactly; on a
        /// mismatch the catch block falls through to the rethrow instead of reporting a constraint
        /// error.
        /// </summary>
        private const string UK_SystemUserMailAccount_SystemUserId_Address = "UK_SystemUserMailAccount_SystemUserId_Address";
        /// <summary>
        /// The address and name unique constraints are reported to the caller as codes 002 and 003,
        /// after 001 for the primary key.
        /// </summary>
        private const string UK_SystemUserMailAccount_SystemUserId_Name = "UK_SystemUserMailAccount_SystemUserId_Name";

        // 外部キー制約
        private const string FK_SystemUserMailAccount_SystemUserId = "FK_SystemUserMailAccount_SystemUserId";

        #endregion

        #region メソッドコード定義

        // メソッドコード
        private const string MethodCode_Create = "BCSMA010";
        /// <summary>
        /// Each method code repeats the number used in that method's ErrCode, for example BCSMA020
        /// for Modify and "020" inside BCSMA020900.
        /// </summary>
        private const string MethodCode_Modify = "BCSMA020";
        private const string MethodCode_Erase = "BCSMA030";
        private const string MethodCode_Find = "BCSMA050";
        private const string MethodCode_Get = "BCSMA060";
        private const string MethodCode_Unlock = "BCSMA100";

        #endregion

        #region Create(BECommonSystemUserMailAccount beCommonSystemUserMailAccount)

        /// <summary>
        /// システムユーザーメールアカウントを作成する
        /// </summary>
        /// <param name="beCommonSystemUserMailAccount">作成するシステムユーザーメールアカウント</param>
        /// <returns>作成後のシステムユーザーメールアカウント</returns>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + "010" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Create, "システムユーザーメールアカウント[@SystemUserId @Name]を作成", SystemArea = true)]
        public BusinessEntityResult<BECommonSystemUserMailAccount> Create(BECommonSystemUserMailAccount beCommonSystemUserMailAccount)
        {
            // コンテキストの取得
            BusinessEntityResult<BECommonSystemUserMailAccount> result = new BusinessEntityResult<BECommonSystemUserMailAccount>();
            // Taken at the start but written to only after the insert succeeds, so any early
            // return leaves the summary placeholders unset.
            BPContext loggingContext = CallContextAccessor.GetBPContext();

            // メソッドコンテキストの取得
            BCCommonSystemUserMailAccountMethodContext methodContext = new BCCommonSystemUserMailAccountMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserMailAccount.MethodCode_Create;
            // Target holds the caller's entity as given; it is what methodContext.Create() later
            // passes to the data layer's Insert.
            methodContext.Target = beCommonSystemUserMailAccount;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            // Registering does nothing yet: the list is evaluated by CheckConstraints below, after
            // the session is open and the process is synchronized. Create registers only these
            // two, while Modify and Erase add lock, existence and update constraints on top.
            methodContext.Constraints.Add(new ExceptionConstraintSpec());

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
                // On Failure the result is returned as the check left it, with no insert attempted
                // and no operation log summary set.
                return result;
            }

            // 新規登録を実行する
            try
            {
                // The entity returned by Insert, not the caller's object, becomes result.Target
                // and is the source of the log values set further down.
                result.Target = methodContext.Create();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // Each branch turns a known constraint name into an error on the result and
                // returns; for example a primary key clash on Id 7 gives ConstraintUnique 001 with
                // a message that embeds '7'.
                if (ex.Constraint == BCCommonSystemUserMailAccount.PK_SystemUserMailAccount)
                {
                    methodContext.SetConstraintError(new ConstraintUnique("001", string.Format("ID '{0}' は既に登録されています。", beCommonSystemUserMailAccount.Id)));
                    // Returning here skips the log summary and detail, which read result.Target,
                    // left unset on this path.
                    return result;
                }
                else if (ex.Constraint == BCCommonSystemUserMailAccount.UK_SystemUserMailAccount_SystemUserId_Address)
                {
                    // A duplicate address maps to code 002; the message does not include the
                    // conflicting value.
                    methodContext.SetConstraintError(new ConstraintUnique("002", "メールアドレスが重複しています。"));
                    return result;
                }
                else if (ex.Constraint == BCCommonSystemUserMailAccount.UK_SystemUserMailAccount_SystemUserId_Name)
                {
                    methodContext.SetConstraintError(new ConstraintUnique("003", "設定名が重複しています。"));
                    return result;
                }
                else
                {
                    // throw; rethrows the same exception with its stack intact, so any other
                    // duplicate key constraint leaves the method unhandled.
                    throw;
                }
            }
            catch (ReferenceConstraintException ex)
            {
                // The only reference constraint handled is the one on SystemUserId, reported as
                // ConstraintReferenceTo 001 when the referenced system user row is absent.
                if (ex.Constraint == BCCommonSystemUserMailAccount.FK_SystemUserMailAccount_SystemUserId)
                {
                    methodContext.SetConstraintError(new ConstraintReferenceTo("001", "要求されたシステムユーザーは存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    // Any other reference violation propagates unchanged.
                    throw;
                }
            }

            // 操作ログコンテキストを設定する（操作ログ定義ファイルを使用するときのみ）
            loggingContext.SetOpLogSummary("@SystemUserId", result.Target.SystemUserId);
            // These keys match the @SystemUserId and @Name placeholders in the OperationLogEntry
            // text on Create.
            loggingContext.SetOpLogSummary("@Name", result.Target.Name);
            // SetOpLogDetail pairs the inserted entity with the context's Source, or with an empty
            // entity when Source is null.
            methodContext.SetOpLogDetail(result.Target);

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Modify(BECommonSystemUserMailAccount beCommonSystemUserMailAccount)

        /// <summary>
        /// システムユーザーメールアカウントを修正する
        /// </summary>
        /// <param name="beCommonSystemUserMailAccount">修正するシステムユーザーメールアカウント</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Modify, ErrCode = Code + "020" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Modify, "システムユーザーメールアカウント[@SystemUserId @Name]を修正", SystemArea = true)]
        public BusinessEntityResult<BECommonSystemUserMailAccount> Modify(BECommonSystemUserMailAccount beCommonSystemUserMailAccount)
        {
            // コンテキストの取得
            BusinessEntityResult<BECommonSystemUserMailAccount> result = new BusinessEntityResult<BECommonSystemUserMailAccount>();
            // As in Create, this context is written to only after the update succeeds and the
            // unlock has run.
            BPContext loggingContext = CallContextAccessor.GetBPContext();

            // メソッドコンテキストの取得
            BCCommonSystemUserMailAccountMethodContext methodContext = new BCCommonSystemUserMailAccountMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserMailAccount.MethodCode_Modify;
            methodContext.Target = beCommonSystemUserMailAccount;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            // Modify adds lock, existence and update constraints after the two used by Create; all
            // five are evaluated by the single CheckConstraints call below.
            methodContext.Constraints.Add(new ConstraintBeginLock());
            methodContext.Constraints.Add(new ConstraintExist());
            methodContext.Constraints.Add(new ConstraintUpdate());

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
                // A failed check returns before the update, so methodContext.Unlock() further down
                // does not run on this path.
                return result;
            }

            // DataSet.Rowに対する編集（Insert, Update等）を行う
            try
            {
                // The update goes through the same constraint-name mapping as Create, so changing
                // an address or name to one already covered by its unique constraint yields code
                // 002 or 003 instead of an exception.
                result.Target = methodContext.Modify();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == BCCommonSystemUserMailAccount.PK_SystemUserMailAccount)
                {
                    // The primary key branch reports the Id taken from the caller's entity, not
                    // from any stored record.
                    methodContext.SetConstraintError(new ConstraintUnique("001", string.Format("ID '{0}' は既に登録されています。", beCommonSystemUserMailAccount.Id)));
                    return result;
                }
                else if (ex.Constraint == BCCommonSystemUserMailAccount.UK_SystemUserMailAccount_SystemUserId_Address)
                {
                    methodContext.SetConstraintError(new ConstraintUnique("002", "メールアドレスが重複しています。"));
                    return result;
                }
                else if (ex.Constraint == BCCommonSystemUserMailAccount.UK_SystemUserMailAccount_SystemUserId_Name)
                {
                    methodContext.SetConstraintError(new ConstraintUnique("003", "設定名が重複しています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }
            catch (ReferenceConstraintException ex)
            {
                if (ex.Constraint == BCCommonSystemUserMailAccount.FK_SystemUserMailAccount_SystemUserId)
                {
                    methodContext.SetConstraintError(new ConstraintReferenceTo("001", "要求されたシステムユーザーは存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }

            // 処理キーで取得できたら、必ず更新パラメータで更新する
            methodContext.Unlock();

            // 操作ログコンテキストを設定する（操作ログ定義ファイルを使用するときのみ）
            loggingContext.SetOpLogSummary("@SystemUserId", result.Target.SystemUserId);
            // Reached only after the update succeeded and methodContext.Unlock() ran; the values
            // come from the updated entity returned by the data layer.
            loggingContext.SetOpLogSummary("@Name", result.Target.Name);
            // Detail is built from the context's Source against the updated entity; if Source is
            // null an empty entity stands in for it.
            methodContext.SetOpLogDetail(result.Target);

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Erase(BECommonSystemUserMailAccount beCommonSystemUserMailAccount)

        /// <summary>
        /// システムユーザーメールアカウントを削除する
        /// </summary>
        /// <param name="beCommonSystemUserMailAccount">削除するシステムユーザーメールアカウント</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + "030" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Delete, "システムユーザーメールアカウント[@SystemUserId @Name]を削除", SystemArea = true)]
        public BusinessResult Erase(BECommonSystemUserMailAccount beCommonSystemUserMailAccount)
        {
            // コンテキストの取得
            BusinessResult result = new BusinessResult();
            // Used only at the end for the summary; Erase sets no operation log detail.
            BPContext loggingContext = CallContextAccessor.GetBPContext();

            // メソッドコンテキストの取得
            BCCommonSystemUserMailAccountMethodContext methodContext = new BCCommonSystemUserMailAccountMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserMailAccount.MethodCode_Erase;
            // The caller's entity is passed as it stands to the data layer's Delete through
            // methodContext.Erase().
            methodContext.Target = beCommonSystemUserMailAccount;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            methodContext.Constraints.Add(new ConstraintBeginLock());
            methodContext.Constraints.Add(new ConstraintExist());
            // The same five constraints, in the same order, as Modify.
            methodContext.Constraints.Add(new ConstraintUpdate());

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
            // The summary reads Source, the value the context holds for the stored record, rather
            // than the caller's entity.
            loggingContext.SetOpLogSummary("@Name", methodContext.Source.Name);

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Find(BECommonSystemUserMailAccountCondition condition)

        /// <summary>
        /// 条件に一致するシステムユーザーメールアカウントを取得する
        /// </summary>
        /// <param name="condition">取得条件となるシステムユーザーメールアカウント条件エンティティ</param>
        /// <returns>条件に一致するシステムユーザーメールアカウントの一覧</returns>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + "050" + ExpErrCode)]
        public BusinessEntityResult<List<BECommonSystemUserMailAccount>> Find(BECommonSystemUserMailAccountCondition condition)
        {
            // コンテキストの取得
            BusinessEntityResult<List<BECommonSystemUserMailAccount>> result = new BusinessEntityResult<List<BECommonSystemUserMailAccount>>();

            // メソッドコンテキストの取得
            BCCommonSystemUserMailAccountMethodContext methodContext = new BCCommonSystemUserMailAccountMethodContext(result);
            methodContext.MethodCode = BCCommonSystemUserMailAccount.MethodCode_Find;
            // Condition takes the place of Target here; Find has no single entity to work on.
            methodContext.Condition = condition;

            // 制約を追加する
            methodContext.Constraints.Add(new ExceptionConstraintConditionNotNull());
            // Both constraints concern the condition only; Find adds no lock constraints, opens
            // the session without a transaction and skips SyncronizeProcess.
            methodContext.Constraints.Add(new ExceptionConstraintConditionSpec());

            // システムデータベースに接続し、
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // 制約条件（【ほんとうに】守らなければならないルール　input-outputだけを見て返すことが可能なもの）
            if (methodContext.CheckConstraints().Status == BusinessStatus.Failure)
            {
                // On Failure result.Target stays unset.
                return result;
            }

            // コレクションに対する条件検索を行う
            result.Target = methodContext.Find();

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Get(int id, bool forUpdate)

        /// <summary>
        /// システムユーザーメールアカウントを取得する
        /// </summary>
        /// <param name="id">取得するシステムユーザーメールアカウントのキー</param>
        /// <param name="forUpdate">更新目的で取得するかどうかを指定（true:更新目的、false:更新目的以外）</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Get, ErrCode = Code + "060" + ExpErrCode)]
        public BusinessEntityWithLockResult<BECommonSystemUserMailAccount> Get(int id, bool forUpdate)
        {
            // コンテキストの取得
            BusinessEntityWithLockResult<BECommonSystemUserMailAccount> result = new BusinessEntityWithLockResult<BECommonSystemUserMailAccount>();

            // メソッドコンテキストの取得
            BCCommonSystemUserMailAccountMethodContext methodContext = new BCCommonSystemUserMailAccountMethodContext(result);
            // Get is keyed by the integer id alone; no entity or condition is given to the
            // context.
            methodContext.TargetId = id;
            methodContext.MethodCode = BCCommonSystemUserMailAccount.MethodCode_Get;

            // 制約を追加する
            if (forUpdate)
            {
                // Only a get for update registers ConstraintBeginLock and begins a transaction; a
                // plain get does neither.
                methodContext.Constraints.Add(new ConstraintBeginLock());
            }
            // ConstraintExist is registered in both modes, with the argument false, whereas Modify
            // and Erase use the parameterless form.
            methodContext.Constraints.Add(new ConstraintExist(false));

            // システムデータベースに接続します
            if (forUpdate)      // forUpdate : 更新情報を同時に取得する場合
            {
                OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            }
            else
            {
                // Without forUpdate the session is opened without beginning a transaction.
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
            // Source and ExclusiveRecord are read from the context as they stand after the checks;
            // this method runs no query of its own.
            result.ExclusiveRecord = methodContext.ExclusiveRecord;

            // 戻り値を設定する
            return result;
        }

        #endregion

        #region Unlock(int id)

        /// <summary>
        /// 排他解除する
        /// </summary>
        /// <param name="id">取得するシステムユーザーメールアカウントのキー</param>
        /// <exception cref="TormetoBCException">ビジネスコンポーネントで発生した例外</exception>
        [MethodException(ExceptionVerbType.Unlock, ErrCode = Code + "100" + ExpErrCode)]
        public BusinessResult Unlock(int id)
        {
            // コンテキストの取得
            BIExclusiveRecordResult result = new BIExclusiveRecordResult();

            // メソッドコンテキストの取得
            BCCommonSystemUserMailAccountMethodContext methodContext = new BCCommonSystemUserMailAccountMethodContext(result);
            // No target, id or constraint is set on the context here; the id is only passed to
            // Unlock below.
            methodContext.MethodCode = BCCommonSystemUserMailAccount.MethodCode_Unlock;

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
