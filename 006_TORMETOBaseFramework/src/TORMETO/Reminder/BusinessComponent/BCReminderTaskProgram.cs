/*
 * Provides create, delete-by-condition and search operations for reminder task program records,
 * plus a lookup of an application name. Each operation follows the same order: build an empty
 * result, bind a BCReminderTaskProgramMethodContext to it, set the method code and input, register
 * constraints, open a session, and run CheckConstraints before touching data. A constraint error
 * therefore returns the result without a database call. Write operations begin a transaction and
 * call SyncronizeProcess with the same key the context reports as LockName, while reads only open
 * a session. Each method's error code is its method code followed by ExpErrCode, for example
 * BCRMP015 + 900 = BCRMP015900.
 */
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.Reminder.DataAccess;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// リマインダータスク対象処理のビジネスコンポーネントクラスです。
    /// </summary>
    [ExceptionContext("リマインダータスク対象処理", "BCRMP", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCReminderTaskProgram : BusinessComponentBase, IBCReminderTaskProgram, IBCReminderTaskProgramInternal
    {
        #region コード、クラス名

        /// <summary>
        /// クラスのコードです。
        /// </summary>
        internal const string Code = "BCRMP";

        /// <summary>
        /// クラスの名前です。
        /// </summary>
        internal const string Name = "リマインダータスク対象処理";

        /// <summary>
        /// 例外コードを取得します。
        /// </summary>
        internal const string ExpErrCode = "900";

        #endregion コード、クラス名
        #region メソッドコード

        /// <summary>
        /// BatchCreate_Internal
        /// のコードです。
        /// </summary>
        private const string MethodCode_BatchCreate_Internal = "BCRMP015";

        /// <summary>
        /// BatchEraseByCondition_Internal
        /// のコードです。
        /// </summary>
        private const string MethodCode_BatchEraseByCondition_Internal = "BCRMP035";

        /// <summary>
        /// Find_Internal
        /// のコードです。
        /// </summary>
        private const string MethodCode_Find_Internal = "BCRMP050";

        /// <summary>
        /// GetAppName
        /// のコードです。
        /// </summary>
        private const string MethodCode_GetAppName = "BCRMT061";

        #endregion メソッドコード

        #region リマインダータスク対象処理登録

        /// <summary>
        /// リマインダータスク対象処理を一括登録します。（複数）
        /// </summary>
        /// <param name="beReminderTaskPrograms">リマインダータスク対象処理の配列</param>
        /// <returns>リマインダータスク対象処理データ</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = ("BCRMP015" + "900"))]
        BusinessEntityResult<System.Collections.Generic.List<BEReminderTaskProgram>> IBCReminderTaskProgramInternal.BatchCreate_Internal(System.Collections.Generic.List<BEReminderTaskProgram> beReminderTaskPrograms)
        {
            // 戻り値の宣言
            BusinessEntityResult<System.Collections.Generic.List<BEReminderTaskProgram>> result = new BusinessEntityResult<System.Collections.Generic.List<BEReminderTaskProgram>>();

            // メソッドコンテキストクラスの宣言
            BCReminderTaskProgramMethodContext context = new BCReminderTaskProgramMethodContext(result);

            // メソッド情報の設定
            context.MethodCode = MethodCode_BatchCreate_Internal;
            // context.BatchCreate inserts Targets, and the collection constraints registered below
            // inspect it first.
            context.Targets = beReminderTaskPrograms;

            // 制約クラスの登録
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderTaskProgram>());
            // Both collection constraints validate Targets when CheckConstraints runs below, which
            // happens after the session is open and the process is synchronized.
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderTaskProgram>());

            // 新規セッションの確立
            this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 同時セッションの調停
            this.SyncronizeProcess("Reminder_App_TaskProgram");

            // 制約チェックの呼び出し
            if (BusinessStatus.Error == context.CheckConstraints().Status)
                return result;

            // データの登録
            try
            {
                // result.Target stays unset when one of the key violations handled below occurs.
                result.Target = context.BatchCreate();
            }
            catch (DuplicateKeyConstraintException e)
            {
                // A duplicate task/app/program combination becomes constraint error 001 on the
                // result instead of an exception, and any other unique-key violation is rethrown.
                if (e.Constraint == "UK_ReminderTaskProgram_TaskId_AppId_ProgramId")
                {
                    context.SetConstraintError(new ConstraintUnique("001", "対象処理が重複しています。"));
                    // This returns the same result object as the normal path, now carrying the
                    // constraint error and no Target.
                    return result;
                }
                else
                {
                    // throw; rethrows the caught exception with its original stack trace.
                    throw;
                }
            }
            catch (ReferenceConstraintException e)
            {
                // Foreign-key failures are mapped by constraint name: a missing task gives 002, a
                // missing data area gives 003, and any other reference violation propagates.
                if (e.Constraint == "FK_ReminderTaskProgram_TaskId")
                {
                    context.SetConstraintError(new ConstraintReferenceTo("002", "要求されたタスクは存在しません。削除された可能性があります。"));
                    return result;
                }
                else if (e.Constraint == "FK_ReminderTaskProgram_DataAreaName")
                {
                    context.SetConstraintError(new ConstraintReferenceTo("003", "要求されたデータ領域は存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }

            // 結果の返却
            return result;
        }
        #endregion リマインダータスク対象処理登録
        #region リマインダータスク対象処理削除

        /// <summary>
        /// 指定リマインダータスク対象処理を条件で削除します。（複数）
        /// </summary>
        /// <param name="beCondition">リマインダータスク対象処理の削除条件</param>
        /// <returns>処理結果</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = ("BCRMP035" + "900"))]
        BusinessResult IBCReminderTaskProgramInternal.BatchEraseByCondition_Internal(BEReminderTaskProgramCondition beCondition)
        {
            // 戻り値の宣言
            BusinessResult result = new BusinessResult();

            // メソッドコンテキストクラスの宣言
            BCReminderTaskProgramMethodContext context = new BCReminderTaskProgramMethodContext(result);

            // メソッド情報の設定
            context.MethodCode = MethodCode_BatchEraseByCondition_Internal;
            // The same condition drives both the condition constraints and the delete.
            context.Condition = beCondition;

            // 制約クラスの登録
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            // Together with the not-null check, this validates beCondition during
            // CheckConstraints, and an error there returns before any row is deleted.
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            // 新規セッションの確立
            this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 同時セッションの調停
            this.SyncronizeProcess("Reminder_App_TaskProgram");

            // 制約チェックの呼び出し
            if (BusinessStatus.Error == context.CheckConstraints().Status)
                return result;

            // データの削除
            context.EraseByCondition();
            // Releases the context's lock once the delete has run. The deleted count from
            // EraseByCondition is discarded, so the caller sees only the result status.
            context.Unlock();


            // 結果の返却
            return result;
        }
        #endregion リマインダータスク対象処理削除
        #region リマインダータスク対象処理検索

        /// <summary>
        /// 条件に合致するリマインダータスク対象処理データを取得します。
        /// （システム処理用）
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>リマインダータスク対象処理検索結果</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = ("BCRMP050" + "900"))]
        BusinessEntityResult<System.Collections.Generic.List<BEReminderTaskProgram>> IBCReminderTaskProgramInternal.Find_Internal(BEReminderTaskProgramCondition condition)
        {
            // 戻り値の宣言
            BusinessEntityResult<System.Collections.Generic.List<BEReminderTaskProgram>> result = new BusinessEntityResult<System.Collections.Generic.List<BEReminderTaskProgram>>();

            // メソッドコンテキストクラスの宣言
            BCReminderTaskProgramMethodContext context = new BCReminderTaskProgramMethodContext(result);

            // メソッド情報の設定
            context.MethodCode = MethodCode_Find_Internal;
            // This is a read only: unlike the create and delete paths, the session below begins no
            // transaction and no SyncronizeProcess call is made.
            context.Condition = condition;

            // 制約クラスの登録
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            // 新規セッションの確立
            this.OpenSystemSession(SessionBehavior.OpenIfNot);

            // 制約チェックの呼び出し
            if (BusinessStatus.Error == context.CheckConstraints().Status)
                return result;

            // データの取得
            result.Target = context.Find();

            // 結果の返却
            return result;
        }
        #endregion リマインダータスク対象処理検索

        #region リマインダータスク対象処理プログラム情報取得

        /// <summary>
        /// 指定アプリケーションIDのアプリケーション名を取得します。
        /// </summary>
        /// <param name="appId">アプリケーションId</param>
        /// <returns>プログラム名</returns>
        [MethodException(ExceptionVerbType.Get, ErrCode = ("BCRMT061" + "900"))]
        public BusinessEntityResult<string> GetAppName(string appId)
        {
            // 戻り値の宣言
            var result = new BusinessEntityResult<string>();

            // メソッドコンテキストクラスの宣言
            var context = new BCReminderTaskProgramMethodContext(result);

            // メソッド情報の設定
            context.MethodCode = MethodCode_GetAppName;

            // 新規セッションの確立
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

            // 制約チェックの呼び出し
            if (BusinessStatus.Error == context.CheckConstraints().Status)
                return result;

            // メソッドコンテキストの呼び出し
            result.Target = context.GetAppName(appId);

            // 結果の返却
            return result;
        }

        #endregion リマインダータスク対象処理プログラム情報取得
    }
}
