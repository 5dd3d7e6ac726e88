/*
 * Provides batch create, erase-by-condition and search for reminder checklist items. All three are
 * explicit implementations of IBCReminderCheckListItemInternal. Each fills a
 * BCReminderCheckListItemMethodContext with its method code, targets or condition and constraints,
 * opens a session and checks constraints. It then calls the context, which forwards to
 * DAReminderCheckListItem. The two writing methods begin a transaction and call SyncronizeProcess
 * with the fixed LockName before the check, while Find_Internal only opens a session.
 * BatchCreate_Internal turns two named database constraint violations into business errors in the
 * result.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Reminder.DataAccess;
using TORMETO.BaseFramework.BusinessComponent.Utility;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    ///リマインダーチェックリストアイテム のためのビジネスコンポーネントです。
    /// </summary>
    [ExceptionContext("リマインダーチェックリストアイテム", "BCRMC", ServerLayerType.BusinessComponent)]
    [LoggingContextAttribute()]
    [SessionContext(SessionMode.SemiAuto)]
    internal class BCReminderCheckListItem : BusinessComponentBase, IBCReminderCheckListItem, IBCReminderCheckListItemInternal
    {
        /// <summary>
        /// このビジネスコンポーネントの略号です。
        /// </summary>
        internal const string Code = "BCRMC";

        /// <summary>
        /// このビジネスコンポーネントの名称です。
        /// </summary>
        internal const string Name = "リマインダーチェックリストアイテム";

        /// <summary>
        /// 共通エラーコードに続いて出力するエラーコードです。
        /// </summary>
        internal const string ExpErrCode = "900";
        /// <summary>
        /// BatchCreateメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_BatchCreate_Internal = Code + "015";

        /// <summary>
        /// BatchEraseByConditionメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_BatchEraseByCondition_Internal = Code + "035";

        /// <summary>
        /// Findメソッドのメソッドコードです。
        /// </summary>
        private const string MethodCode_Find_Internal = Code + "050";

        #region "public methods"

        /// <summary>
        /// 与えられた情報でリマインダーチェックリストアイテム を作成します。
        /// </summary>
        /// <param name="beReminderCheckListItems">作成するリマインダーチェックリストアイテム の情報を格納したビジネスエンティティコレクション。</param>
        /// <returns>登録したデータ及びコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = BCReminderCheckListItem.MethodCode_BatchCreate_Internal + BCReminderCheckListItem.ExpErrCode)]
        BusinessEntityResult<List<BEReminderCheckListItem>> IBCReminderCheckListItemInternal.BatchCreate_Internal(List<BEReminderCheckListItem> beReminderCheckListItems)
        {
            // The result is built before the context so that errors recorded by the context end up
            // in the returned object.
            var result = new BusinessEntityResult<List<BEReminderCheckListItem>>();
            var context = new BCReminderCheckListItemMethodContext(result);

            context.MethodCode = BCReminderCheckListItem.MethodCode_BatchCreate_Internal;
            context.Targets = beReminderCheckListItems;
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderCheckListItem>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderCheckListItem>());
            
            // The transaction begins and SyncronizeProcess receives the lock name before the
            // constraint check, the same order the erase method uses.
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            SyncronizeProcess(context.LockName);
            
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            try
            {
                // All items are inserted in one BatchInsert call; a violation anywhere ends in one
                // of the catches below with Target unset.
                result.Target = context.BatchCreate();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // A clash on this unique key becomes error 001: two items of one task with the
                // same order value, whether both are in the batch or one is already stored.
                if (ex.Constraint == "UK_ReminderCheckListItem_TaskId_Order")
                {
                    context.SetConstraintError(new ConstraintUnique("001", "並び順が重複しています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }
            catch (ReferenceConstraintException ex)
            {
                // A TaskId with no matching task fails this foreign key and becomes error 002; any
                // other reference violation is rethrown.
                if (ex.Constraint == "FK_ReminderCheckListItem_TaskId")
                {
                    context.SetConstraintError(new ConstraintReferenceTo("002", "要求されたタスクは存在しません。削除された可能性があります。"));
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
        /// リマインダーチェックリストアイテム の情報を条件指定で削除します。
        /// </summary>
        /// <param name="beCondition">削除条件ビジネスエンティティ。</param>
        /// <returns>コンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = BCReminderCheckListItem.MethodCode_BatchEraseByCondition_Internal + BCReminderCheckListItem.ExpErrCode)]
        BusinessResult IBCReminderCheckListItemInternal.BatchEraseByCondition_Internal(BEReminderCheckListItemCondition beCondition)
        {
            // The count returned by EraseByCondition is dropped, so only the status and any
            // constraint errors reach the caller.
            var result = new BusinessResult();
            var context = new BCReminderCheckListItemMethodContext(result);

            context.MethodCode = BCReminderCheckListItem.MethodCode_BatchEraseByCondition_Internal;
            context.Condition = beCondition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());
            
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            SyncronizeProcess(context.LockName);
            
            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            context.EraseByCondition();
            // This context does not override Unlock, so the base context's unlock runs here.
            context.Unlock();

            return result;
        }


        /// <summary>
        /// リマインダーチェックリストアイテム を検索し、情報を取得します。
        /// </summary>
        /// <param name="condition">検索条件。</param>
        /// <returns>リマインダーチェックリストアイテム を格納したビジネスエンティティコレクションとコンストレイントエラーを含んだ結果オブジェクト。</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = BCReminderCheckListItem.MethodCode_Find_Internal + BCReminderCheckListItem.ExpErrCode)]
        BusinessEntityResult<List<BEReminderCheckListItem>> IBCReminderCheckListItemInternal.Find_Internal(BEReminderCheckListItemCondition condition)
        {
            // No transaction and no SyncronizeProcess call; the list found is returned without
            // further processing.
            var result = new BusinessEntityResult<List<BEReminderCheckListItem>>();
            var context = new BCReminderCheckListItemMethodContext(result);

            context.MethodCode = BCReminderCheckListItem.MethodCode_Find_Internal;
            context.Condition = condition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());
            
            OpenSystemSession(SessionBehavior.OpenIfNot);

            if (context.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = context.Find();

            return result;
        }

        #endregion
    
    }

    /// <summary>
    /// BCReminderCheckListItem専用のメソッドコンテキストです。
    /// </summary>
    internal class BCReminderCheckListItemMethodContext : BCMasterMethodContext, ICollectionMethodContext<BEReminderCheckListItem>
    {
        BPContext m_Context = CallContextAccessor.GetBPContext();

        public BCReminderCheckListItemMethodContext()
            : base()
        {
        }

        public BCReminderCheckListItemMethodContext(BusinessResult result)
            : base(result)
        {
        }
        /// <summary>
        /// Declared after the constructors but, as a field initializer, it still runs before either
        /// constructor body, so each context has its own data access object.
        /// </summary>
        private DAReminderCheckListItem m_DataAccess = DAReminderFactory.Instance.CreateDAReminderCheckListItem();

        public override string EntityName
        {
            get { return BCReminderCheckListItem.Name; }
        }

        public override string LockName
        {
            // A fixed name shared by every checklist-item context and distinct from the activity
            // context's name, so the two components pass different names to SyncronizeProcess.
            get { return "Reminder_Global_CheckListItem"; }
        }

        /// <summary>
        /// ビジネスエンティティのコレクションを取得／設定します。
        /// </summary>
        public List<BEReminderCheckListItem> Targets { get; set; }

        /// <summary>
        /// 検索条件を取得／設定します。
        /// </summary>
        public BEReminderCheckListItemCondition Condition
        {
            // The cast throws InvalidCastException if the base Condition holds a condition of
            // another type.
            get { return (BEReminderCheckListItemCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// BatchCreateメソッドのために、データアクセスメソッドを呼び出します。
        /// </summary>
        /// <returns>登録したビジネスエンティティのコレクション</returns>
        public List<BEReminderCheckListItem> BatchCreate()
        {
            // Returns the list that BatchInsert gives back, which BatchCreate_Internal stores as
            // the result's Target.
            return m_DataAccess.BatchInsert(this.Targets);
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
        public List<BEReminderCheckListItem> Find()
        {
            return m_DataAccess.Select(this.Condition);
        }
    }
}
