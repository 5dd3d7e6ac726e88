/*
 * Provides the business component and method context for reminder task members. Internal callers
 * bulk-insert members, bulk-delete them by condition and search them. Each call wraps its input in
 * a BCReminderTaskMemberMethodContext, registers constraints, opens the session, then checks
 * constraints before the data access runs. Insert and delete begin a transaction and declare
 * Reminder_Global_TaskMember, the same name the context reports as LockName, while the search only
 * opens a session. Named key violations on insert become numbered constraint errors on the result
 * instead of exceptions.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.Reminder.DataAccess;
using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// Error codes join Code, a method number and ExpErrCode, so Find_Internal reports
    /// "BCRMM050900".
    /// </summary>
    [ExceptionContext("リマインダータスクメンバー", "BCRMM", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCReminderTaskMember : BusinessComponentBase, IBCReminderTaskMember, IBCReminderTaskMemberInternal
    {
        // 大分類コード
        internal const string Code = "BCRMM";

        // 大分類名
        internal const string Name = "リマインダータスクメンバー";

        // ExpErrCode部
        internal const string ExpErrCode = "900";

        // メソッドコード (BatchCreate_Internal)
        private const string MethodCode_BatchCreate_Internal = Code + "015";

        // メソッドコード (BatchEraseByCondition_Internal)
        private const string MethodCode_BatchEraseByCondition_Internal = Code + "035";

        // メソッドコード(Find)
        private const string MethodCode_Find_Internal = Code + "050";

        #region IBCReminderTaskMemberInternal メンバ

        /// <summary>
        /// リマインダータスクメンバー一括登録(内部処理)
        /// </summary>
        /// <param name="beReminderTaskMembers">リマインダータスクメンバー一覧</param>
        /// <returns>リマインダータスクメンバー一覧</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + "015" + ExpErrCode)]
        BusinessEntityResult<List<BEReminderTaskMember>> IBCReminderTaskMemberInternal.BatchCreate_Internal(List<BEReminderTaskMember> beReminderTaskMembers)
        {
            // Reachable only through IBCReminderTaskMemberInternal. Targets is checked for null
            // and against the per-item spec before the insert.
            var result = new BusinessEntityResult<List<BEReminderTaskMember>>();
            var ctx = new BCReminderTaskMemberMethodContext(result);

            // コンテキスト情報設定
            ctx.MethodCode = MethodCode_BatchCreate_Internal;
            ctx.Targets = beReminderTaskMembers;

            // 制約取得
            ctx.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderTaskMember>());
            ctx.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderTaskMember>());

            // セッション / トランザクション設定
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 排他処理宣言
            SyncronizeProcess("Reminder_Global_TaskMember");

            // 事前処理
            if (ctx.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // 登録
            try
            {
                result.Target = ctx.BatchCreate();
            }
            catch (DuplicateKeyConstraintException dkce)
            {
                // Unique key on task and user: adding a user who is already on the task yields
                // error 001.
                if (dkce.Constraint == "UK_ReminderTaskMember_TaskId_SystemUserId")
                {
                    ctx.SetConstraintError(new ConstraintUnique("001", "システムユーザーIDが重複しています。"));
                    return result;
                }
                else throw;
            }
            catch (ReferenceConstraintException rce)
            {
                // Foreign key failures map to 002 when the task row is missing and to 003 when the
                // system user is missing; any other constraint name is rethrown.
                if (rce.Constraint == "FK_ReminderTaskMember_TaskId")
                {
                    ctx.SetConstraintError(new ConstraintReferenceTo("002", "要求されたタスクは存在しません。削除された可能性があります。"));
                    return result;
                }
                else if (rce.Constraint == "FK_ReminderTaskMember_SystemUserId")
                {
                    ctx.SetConstraintError(new ConstraintReferenceTo("003", "要求されたシステムユーザーは存在しません。削除された可能性があります。"));
                    return result;
                }
                else throw;
            }

            return result;
        }

        /// <summary>
        /// リマインダータスクメンバー一括物理削除(内部処理)
        /// </summary>
        /// <param name="beCondition">リマインダータスクメンバー検索条件</param>
        /// <returns>処理結果</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + "035" + ExpErrCode)]
        BusinessResult IBCReminderTaskMemberInternal.BatchEraseByCondition_Internal(BEReminderTaskMemberCondition beCondition)
        {
            // Unlike the file component, this method drops the deleted row count from
            // EraseByCondition and returns a plain BusinessResult.
            var result = new BusinessResult();
            var context = new BCReminderTaskMemberMethodContext(result);

            // コンテキスト情報設定
            context.MethodCode = MethodCode_BatchEraseByCondition_Internal;
            context.Condition = beCondition;

            // 制約取得
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            // セッション / トランザクション設定
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 排他処理宣言
            SyncronizeProcess("Reminder_Global_TaskMember");

            // 事前処理
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // 削除
            context.EraseByCondition();

            // Skipped when the constraint check fails, because that path returns early.
            context.Unlock();

            return result;
        }

        /// <summary>
        /// リマインダータスクメンバー一覧取得(内部処理)
        /// </summary>
        /// <param name="condition">リマインダータスクメンバー取得条件</param>
        /// <returns>リマインダータスクメンバー一覧</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + "050" + ExpErrCode)]
        BusinessEntityResult<List<BEReminderTaskMember>> IBCReminderTaskMemberInternal.Find_Internal(BEReminderTaskMemberCondition condition)
        {
            // BCReminderTaskMethodContext.Retrieve calls this method and sorts the returned
            // members by SystemUserName itself.
            var result = new BusinessEntityResult<List<BEReminderTaskMember>>();
            var ctx = new BCReminderTaskMemberMethodContext(result);

            // コンテキスト情報設定
            ctx.MethodCode = MethodCode_Find_Internal;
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

        #endregion
    }

    /// <summary>
    /// Holds Targets and Condition for one member call and forwards them to DAReminderTaskMember.
    /// It defines no Source and does not override Unlock, so Unlock behaves as in the base class.
    /// </summary>
    internal class BCReminderTaskMemberMethodContext : BCMasterMethodContext,
                                               ICollectionMethodContext<BEReminderTaskMember>
    {
        private BPContext m_Context = CallContextAccessor.GetBPContext();
        private DAReminderTaskMember m_DataAccess = DAReminderFactory.Instance.CreateDAReminderTaskMember();

        public BCReminderTaskMemberMethodContext()
            : base()
        { }

        public BCReminderTaskMemberMethodContext(BusinessResult result)
            : base(result)
        { }

        public override string EntityName
        {
            get { return "リマインダータスクメンバー"; }
        }

        public override string LockName
        {
            get { return "Reminder_Global_TaskMember"; }
        }

        #region エンティティプロパティ

        public List<BEReminderTaskMember> Targets
        {
            get;
            set;
        }

        /// <summary>
        /// Direct cast of base.Condition: if another condition type is stored there, this getter
        /// throws InvalidCastException.
        /// </summary>
        public BEReminderTaskMemberCondition Condition
        {
            get { return (BEReminderTaskMemberCondition)base.Condition; }
            set { base.Condition = value; }
        }

        #endregion

        public List<BEReminderTaskMember> BatchCreate()
        {
            return m_DataAccess.BatchInsert(Targets);
        }

        /// <summary>
        /// Returns the row count from DeleteByCondition, which the component's erase method
        /// discards.
        /// </summary>
        public int EraseByCondition()
        {
            return m_DataAccess.DeleteByCondition(Condition);
        }

        public List<BEReminderTaskMember> Find()
        {
            return m_DataAccess.Select(Condition);
        }
    }
}
