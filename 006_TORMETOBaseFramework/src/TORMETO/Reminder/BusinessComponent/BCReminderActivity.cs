/*
 * Provides create, batch create, batch modify, erase-by-condition, search, ID-list and count
 * operations for reminder activities, all following one pattern. Each builds a result, wraps it in
 * a BCReminderActivityMethodContext, and sets the method code, target or condition and constraint
 * objects. It then opens a session, checks constraints and calls the context, which forwards to
 * DAReminderActivity. Writing methods begin a transaction and call SyncronizeProcess with the
 * context's LockName before the constraint check, while reading methods only open a session.
 * Constraint failures and the primary-key violation come back as errors inside the result instead
 * of exceptions, and Find also fills two derived flags on each activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Reminder.DataAccess;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    ///リマインダーアクティビティ のためのビジネスコンポーネントです。
    /// </summary>
    [ExceptionContext("リマインダーアクティビティ", "BCRMA", ServerLayerType.BusinessComponent)]
    [LoggingContextAttribute()]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCReminderActivity : BusinessComponentBase, IBCReminderActivity, IBCReminderActivityInternal
    {
        /// <summary>
        /// このビジネスコンポーネントの略号です。
        /// </summary>
        internal const string Code = "BCRMA";

        /// <summary>
        /// このビジネスコンポーネントの名称です。
        /// </summary>
        internal const string Name = "リマインダーアクティビティ";

        /// <summary>
        /// 共通エラーコードに続いて出力するエラーコードです。
        /// </summary>
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Createメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_Create = Code + "010";

        /// <summary>
        /// BatchCreateメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_BatchCreate_Internal = Code + "015";

        /// <summary>
        /// BatchModifyメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_BatchModify_Internal = Code + "025";

        /// <summary>
        /// BatchEraseByConditionメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_BatchEraseByCondition = Code + "035";

        /// <summary>
        /// Findメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_Find = Code + "050";

        /// <summary>
        /// FindIdListメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_FindIdList = Code + "055";

        /// <summary>
        /// GetCountメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_GetCount = Code + "070";


        #region "public methods"


        /// <summary>
        /// 与えられた情報でリマインダーアクティビティ を作成します。
        /// </summary>
        /// <param name="beReminderActivity">作成するリマインダーアクティビティ の情報を格納したビジネスエンティティ。</param>
        /// <returns>登録したデータ及びコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = BCReminderActivity.MethodCode_Create + BCReminderActivity.ExpErrCode)]
        public virtual BusinessEntityResult<BEReminderActivity> Create(BEReminderActivity beReminderActivity)
        {
            // The result is created first and handed to the context, so errors the context records
            // end up in the same object this method returns.
            var result = new BusinessEntityResult<BEReminderActivity>();
            var context = new BCReminderActivityMethodContext(result);

            // Create uses MethodCode_Create, so constraint errors raised here carry the 010 code,
            // matching the attribute's error code.
            context.MethodCode = BCReminderActivity.MethodCode_Create;
            // Stored through the context's typed Target property, which casts to and from the base
            // context's Target.
            context.Target = beReminderActivity;
            // Constraints are only collected here; they are evaluated by the CheckConstraints call
            // below.
            context.Constraints.Add(new ExceptionConstraintNotNull());
            context.Constraints.Add(new ExceptionConstraintSpec());
            
            // The session and transaction are opened and SyncronizeProcess is given the LockName
            // before constraints are checked, so the checks and the insert run in the same
            // session.
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            SyncronizeProcess(context.LockName);
            
            // On a constraint error the method returns early with the errors in result and Target
            // left unset, and the data access layer is not called.
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            try
            {
                // The entity returned by Insert, not the one passed in, becomes the result's
                // Target.
                result.Target = context.Create();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // Only this primary key name is turned into a business error; the string must
                // match the database constraint name exactly.
                if (ex.Constraint == "PK_ReminderActivity")
                {
                    // Error code 001 with a duplicate-ID message; result.Target stays unset on
                    // this path.
                    context.SetConstraintError(new ConstraintUnique("001", "IDが重複しています。"));
                    return result;
                }
                else
                {
                    // Any other duplicate-key violation propagates to the caller; the
                    // MethodException attribute on this method carries the code BCRMA010900, built
                    // as Code, then 010, then ExpErrCode.
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// 与えられた情報でリマインダーアクティビティ を作成します。
        /// 内部ビジネスコンポーネントから利用するメソッドです。
        /// 使用されるトランザクションの管理は、呼び出し元の規約に従います。
        /// </summary>
        /// <param name="beReminderActivities">作成するリマインダーアクティビティ の情報を格納したビジネスエンティティコレクション。</param>
        /// <returns>登録したデータ及びコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = BCReminderActivity.MethodCode_BatchCreate_Internal + BCReminderActivity.ExpErrCode)]
        BusinessEntityResult<List<BEReminderActivity>> IBCReminderActivityInternal.BatchCreate_Internal(List<BEReminderActivity> beReminderActivities)
        {
            // Reachable only through IBCReminderActivityInternal because it is an explicit
            // interface implementation; it runs the same flow as Create over a list, with
            // collection variants of the constraints.
            var result = new BusinessEntityResult<List<BEReminderActivity>>();
            var context = new BCReminderActivityMethodContext(result);

            context.MethodCode = BCReminderActivity.MethodCode_BatchCreate_Internal;
            context.Targets = beReminderActivities;
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderActivity>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderActivity>());
            
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            SyncronizeProcess(context.LockName);
            
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            try
            {
                // All entities go to the database in one BatchInsert call; a key clash anywhere in
                // the list ends in the catch below with Target unset.
                result.Target = context.BatchCreate();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == "PK_ReminderActivity")
                {
                    // Same 001 duplicate-ID error as Create, reported once for the whole batch
                    // without naming which entity collided.
                    context.SetConstraintError(new ConstraintUnique("001", "IDが重複しています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }	

            return result;
        }

        /// <summary>
        /// 与えられた情報でリマインダーアクティビティ を更新します。
        /// 内部ビジネスコンポーネントから利用するメソッドです。
        /// 使用されるトランザクションの管理は、呼び出し元の規約に従います。
        /// </summary>
        /// <param name="beReminderActivities">更新するリマインダーアクティビティ の情報を格納したビジネスエンティティコレクション。</param>
        /// <returns>更新したデータ及びコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = BCReminderActivity.MethodCode_BatchModify_Internal + BCReminderActivity.ExpErrCode)]
        BusinessEntityResult<List<BEReminderActivity>> IBCReminderActivityInternal.BatchModify_Internal(List<BEReminderActivity> beReminderActivities)
        {
            // Differs from BatchCreate_Internal by adding ConstraintCollectionBeginLock and by
            // calling Unlock after the update.
            var result = new BusinessEntityResult<List<BEReminderActivity>>();
            var context = new BCReminderActivityMethodContext(result);

            context.MethodCode = BCReminderActivity.MethodCode_BatchModify_Internal;
            context.Targets = beReminderActivities;
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderActivity>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderActivity>());
            // Only this method adds the lock constraint; Unlock at the end releases whatever the
            // context holds in LockedRecords.
            context.Constraints.Add(new ConstraintCollectionBeginLock<BEReminderActivity>());
            
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            SyncronizeProcess(context.LockName);
            
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            try
            {
                // BatchUpdate receives the same list that was checked, and the list it returns
                // becomes Target.
                result.Target = context.BatchModify();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == "PK_ReminderActivity")
                {
                    context.SetConstraintError(new ConstraintUnique("001", "IDが重複しています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }			

            // Reached only when the update succeeds; the early constraint return and the
            // duplicate-key return leave the method before this call.
            context.Unlock();

            return result;
        }

        /// <summary>
        /// リマインダーアクティビティ の情報を条件指定で削除します。
        /// </summary>
        /// <param name="beCondition">削除条件ビジネスエンティティ。</param>
        /// <returns>コンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = BCReminderActivity.MethodCode_BatchEraseByCondition + BCReminderActivity.ExpErrCode)]
        public virtual BusinessResult BatchEraseByCondition(BEReminderActivityCondition beCondition)
        {
            // The row count returned by EraseByCondition is discarded, so the caller sees only the
            // status and any constraint errors.
            var result = new BusinessResult();
            var context = new BCReminderActivityMethodContext(result);

            context.MethodCode = BCReminderActivity.MethodCode_BatchEraseByCondition;
            context.Condition = beCondition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());
            
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            SyncronizeProcess(context.LockName);
            
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // No exception translation here, so any database error from the delete propagates
            // unchanged.
            context.EraseByCondition();
            // Runs the base unlock and then releases LockedRecords if the list holds any records.
            context.Unlock();

            return result;
        }


        /// <summary>
        /// リマインダーアクティビティ を検索し、情報を取得します。
        /// </summary>
        /// <param name="condition">検索条件。</param>
        /// <returns>リマインダーアクティビティ を格納したビジネスエンティティコレクションとコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = BCReminderActivity.MethodCode_Find + BCReminderActivity.ExpErrCode)]
        public virtual BusinessEntityResult<List<BEReminderActivity>> Find(BEReminderActivityCondition condition)
        {

            var result = new BusinessEntityResult<List<BEReminderActivity>>();
            // context1 is the current call's BPContext, read before the constraint check; only its
            // LogOnUserId is used below.
            var context1 = TORMETO.BaseFramework.CallContextAccessor.GetBPContext();
            var context = new BCReminderActivityMethodContext(result);

            context.MethodCode = BCReminderActivity.MethodCode_Find;
            context.Condition = condition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());
            
            // Read methods open a session without beginning a transaction and do not call
            // SyncronizeProcess.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = context.Find();
            result.Target.ForEach(activity =>
            {
                // HasHistory is true when another activity in this same list, with a different Id,
                // shares TaskId and Number. Example: Ids 1 and 2 with TaskId 5 and Number 2, and
                // Id 3 with TaskId 5 and Number 3, give true, true and false. Rows filtered out by
                // the condition are never compared, and each activity scans the whole list.
                activity.HasHistory = result.Target.Any(target => target.Id != activity.Id && target.TaskId == activity.TaskId && target.Number == activity.Number);
                // IsCurrentUser is true only when the activity's SystemUserId equals the logged-on
                // user of the current call.
                activity.IsCurrentUser = activity.SystemUserId == context1.LogOnUserId;
            });

            return result;
        }

        /// <summary>
        /// リマインダーアクティビティ を検索し、情報を取得します。
        /// </summary>
        /// <param name="condition">検索条件。</param>
        /// <returns>リマインダーアクティビティID を格納したリストとコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = BCReminderActivity.MethodCode_FindIdList + BCReminderActivity.ExpErrCode)]
        public virtual BusinessEntityResult<List<int>> FindIdList(BEReminderActivityCondition condition)
        {
            // Same checks and session handling as Find, but returns only IDs from SelectIdList and
            // sets no derived flags.
            var result = new BusinessEntityResult<List<int>>();
            var context = new BCReminderActivityMethodContext(result);

            context.MethodCode = BCReminderActivity.MethodCode_FindIdList;
            context.Condition = condition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            OpenSystemSession(SessionBehavior.OpenIfNot);

            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = context.FindIdList();

            return result;
        }

        /// <summary>
        /// リマインダーアクティビティ を検索し、対象件数を取得します。
        /// </summary>
        /// <param name="condition">検索条件。</param>
        /// <returns>対象件数とコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = BCReminderActivity.MethodCode_GetCount + BCReminderActivity.ExpErrCode)]
        public virtual BusinessIntResult GetCount(BEReminderActivityCondition condition)
        {
            var result = new BusinessIntResult();
            var context = new BCReminderActivityMethodContext(result);

            context.MethodCode = BCReminderActivity.MethodCode_GetCount;
            context.Condition = condition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            OpenSystemSession(SessionBehavior.OpenIfNot);

            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The count goes into BusinessValue rather than Target, since BusinessIntResult
            // carries a number.
            result.BusinessValue = context.GetCount();

            return result;
        }

        #endregion
    
    }

    /// <summary>
    /// BCReminderActivity専用のメソッドコンテキストです。
    /// </summary>
    internal class BCReminderActivityMethodContext : BCMasterMethodContext, ICollectionMethodContext<BEReminderActivity>, ISupportBatchLock<BEReminderActivity>
    {
        /// <summary>
        /// Both lists start empty, so the count check in Unlock works even when nothing was locked;
        /// both are settable and may be replaced.
        /// </summary>
        public List<BEExclusiveRecord> LockedRecords { get; set; } = new List<BEExclusiveRecord>();
        public List<BEExclusiveRecord> ExclusiveRecords { get; set; } = new List<BEExclusiveRecord>();
        private BPContext m_Context = CallContextAccessor.GetBPContext();
        /// <summary>
        /// Each method context gets its own data access object and exclusive-record component from
        /// the factories, created when the context is constructed.
        /// </summary>
        private DAReminderActivity m_DataAccess = DAReminderFactory.Instance.CreateDAReminderActivity();
        private IBCExclusiveRecord m_BCExclusiveRecord = TORMETO.BaseFramework.BusinessComponent.BCCommonFactory.Instance.CreateBCExclusiveRecord();

        public BCReminderActivityMethodContext()
            : base()
        {
        }

        public BCReminderActivityMethodContext(BusinessResult result)
            : base(result)
        {
        }

        public override string EntityName
        {
            get { return BCReminderActivity.Name; }
        }

        public override string LockName
        {
            // A fixed string, so every instance of this context passes the same name to
            // SyncronizeProcess whatever its target.
            get { return "Reminder_Global_Activity"; }
        }

        /// <summary>
        /// ビジネスエンティティを取得／設定します。
        /// </summary>
        public BEReminderActivity Target
        {
            // The cast throws InvalidCastException if the base Target holds an entity of another
            // type.
            get { return (BEReminderActivity)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// ビジネスエンティティのコレクションを取得／設定します。
        /// </summary>
        public List<BEReminderActivity> Targets { get; set; }

        /// <summary>
        /// 検索条件を取得／設定します。
        /// </summary>
        public BEReminderActivityCondition Condition
        {
            get { return (BEReminderActivityCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// 排他チェックの際にロックされていたことを許容するかどうか
        /// </summary>
        public bool AllowConflict { get; set; }

        /// <summary>
        /// Createメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>登録したビジネスエンティティ</returns>
        public BEReminderActivity Create()
        {
            // Returns whatever Insert returns, which Create stores as the result's Target.
            return m_DataAccess.Insert(this.Target);
        }

        /// <summary>
        /// BatchCreateメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>登録したビジネスエンティティのコレクション</returns>
        public List<BEReminderActivity> BatchCreate()
        {
            return m_DataAccess.BatchInsert(this.Targets);
        }
        
        /// <summary>
        /// BatchModifyメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>更新したビジネスエンティティのコレクション</returns>
        public List<BEReminderActivity> BatchModify()
        {
            return m_DataAccess.BatchUpdate(this.Targets);
        }

        /// <summary>
        /// BatchEraseメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>件数</returns>
        public int EraseByCondition()
        {
            return m_DataAccess.DeleteByCondition(this.Condition);
        }

        /// <summary>
        /// Findメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>取得したビジネスエンティティのコレクション</returns>
        public List<BEReminderActivity> Find()
        {
            return m_DataAccess.Select(this.Condition);
        }

        /// <summary>
        /// FindIdListメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>取得したリマインダーアクティビティIDのリスト</returns>
        public List<int> FindIdList()
        {
            return m_DataAccess.SelectIdList(this.Condition);
        }

        /// <summary>
        /// GetCountメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>リマインダーアクティビティの件数</returns>
        public int GetCount()
        {
            return m_DataAccess.SelectCount(this.Condition);
        }
        public override void Unlock()
        {
            base.Unlock();
            // The exclusive-record batch unlock is skipped when LockedRecords is null or empty, so
            // an empty list makes no call.
            if (LockedRecords != null && 0 < LockedRecords.Count)
            {
                m_BCExclusiveRecord.BatchUnlock(LockedRecords);
            }
        }
    }
}
