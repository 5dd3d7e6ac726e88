/*
 * Provides the business component for reminder task attachment files: bulk insert and bulk delete
 * by condition for internal callers, plus a public search. Each method wraps its input in a
 * BCReminderTaskFileMethodContext, registers null and spec constraints, opens the session, and
 * only then checks constraints before touching data. The write methods begin a transaction and
 * declare the Reminder_Global_TaskFile exclusive process, while Find opens a session with neither.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.Reminder.DataAccess;
using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// The ErrCode of each method joins Code, a method number and ExpErrCode, so
    /// BatchCreate_Internal reports "BCRMF015900".
    /// </summary>
    [ExceptionContext("リマインダータスク添付書類", "BCRMF", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCReminderTaskFile : BusinessComponentBase, IBCReminderTaskFile, IBCReminderTaskFileInternal
    {
        // 大分類コード
        internal const string Code = "BCRMF";

        // 大分類名
        internal const string Name = "リマインダータスク添付書類";

        // ExpErrCode部
        internal const string ExpErrCode = "900";

        // メソッドコード (BatchCreate_Internal)
        private const string MethodCode_BatchCreate_Internal = Code + "015";

        // メソッドコード (BatchEraseByCondition_Internal)
        private const string MethodCode_BatchEraseByCondition_Internal = Code + "035";

        // メソッドコード(Find)
        private const string MethodCode_Find = Code + "050";

        #region IBCReminderTaskFileInternal メンバ

        /// <summary>
        /// リマインダータスク添付書類一括登録(内部処理)
        /// </summary>
        /// <param name="beReminderTaskFiles">リマインダータスク添付書類一覧</param>
        /// <returns>リマインダータスク添付書類一覧</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + "015" + ExpErrCode)]
        BusinessEntityResult<List<BEReminderTaskFile>> IBCReminderTaskFileInternal.BatchCreate_Internal(List<BEReminderTaskFile> beReminderTaskFiles)
        {
            // This is an explicit interface implementation, so it is reachable only through an
            // IBCReminderTaskFileInternal reference. The context is built around result, which is
            // the object returned on every path.
            var result = new BusinessEntityResult<List<BEReminderTaskFile>>();
            var ctx = new BCReminderTaskFileMethodContext(result);

            // コンテキスト情報設定
            ctx.MethodCode = MethodCode_BatchCreate_Internal;
            ctx.Targets = beReminderTaskFiles;

            // 制約取得
            ctx.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderTaskFile>());
            ctx.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderTaskFile>());

            // セッション / トランザクション設定
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 排他処理宣言
            SyncronizeProcess("Reminder_Global_TaskFile");

            // 事前処理
            if (ctx.CheckConstraints().Status == BusinessStatus.Error)
            {
                // A constraint failure returns result with no insert, after the transaction has
                // already begun.
                return result;
            }

            // 登録
            try
            {
                result.Target = ctx.BatchCreate();
            }
            catch (DuplicateKeyConstraintException dkce)
            {
                // Only the unique key on task and file name is turned into constraint error 001;
                // any other duplicate key is rethrown.
                if (dkce.Constraint == "UK_ReminderTaskFile_TaskId_FileName")
                {
                    ctx.SetConstraintError(new ConstraintUnique("001", "添付書類が重複しています。"));
                    return result;
                }
                else throw;
            }

            return result;
        }

        /// <summary>
        /// リマインダータスク添付書類一括物理削除(内部処理)
        /// </summary>
        /// <param name="beCondition">リマインダータスク添付書類検索条件</param>
        /// <returns>処理結果</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + "035" + ExpErrCode)]
        BusinessIntResult IBCReminderTaskFileInternal.BatchEraseByCondition_Internal(BEReminderTaskFileCondition beCondition)
        {
            // Puts the number of deleted rows into BusinessValue.
            var result = new BusinessIntResult();
            var context = new BCReminderTaskFileMethodContext(result);

            // コンテキスト情報設定
            context.MethodCode = MethodCode_BatchEraseByCondition_Internal;
            context.Condition = beCondition;

            // 制約取得
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            // セッション / トランザクション設定
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 排他処理宣言
            SyncronizeProcess("Reminder_Global_TaskFile");

            // 事前処理
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // 削除
            result.BusinessValue = context.EraseByCondition();

            // Runs only after the erase; a constraint failure returns before reaching it.
            context.Unlock();

            return result;
        }

        #endregion

        /// <summary>
        /// リマインダータスク添付書類一覧取得
        /// </summary>
        /// <param name="condition">リマインダータスク添付書類取得条件</param>
        /// <returns>リマインダータスク添付書類一覧</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + "050" + ExpErrCode)]
        public BusinessEntityResult<List<BEReminderTaskFile>> Find(BEReminderTaskFileCondition condition)
        {
            // This read-only search is what BCReminderTaskMethodContext.Retrieve uses to load a
            // task's files. It opens a session without a transaction or exclusive declaration.
            var result = new BusinessEntityResult<List<BEReminderTaskFile>>();
            var ctx = new BCReminderTaskFileMethodContext(result);

            // コンテキスト情報設定
            ctx.MethodCode = MethodCode_Find;
            ctx.Condition = condition;

            // 制約取得
            ctx.Constraints.Add(new ExceptionConstraintConditionNotNull());
            ctx.Constraints.Add(new ExceptionConstraintConditionSpec());

            // セッション / トランザクション設定
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // 事前処理
            if (ctx.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // 検索
            result.Target = ctx.Find();

            return result;
        }
    }
}
