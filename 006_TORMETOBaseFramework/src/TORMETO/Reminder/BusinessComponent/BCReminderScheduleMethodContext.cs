/*
 * Holds the per-call state for reminder schedule operations and sends each operation to the
 * schedule data-access object. That state covers the typed Target or Targets, the Source or
 * Sources, the Condition and the exclusive-lock records. Retrieve loads one schedule by id,
 * attaches its tasks that are not Success, and fills Source. It also takes members, check list,
 * programs and current member from the newest in-progress or waiting task.
 * RetrieveCollectionHelper loads every schedule named in Targets in chunks of 100 ids, and sets
 * Sources only when each id was found. The two Unlock methods release a schedule lock together
 * with its task locks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Condition;
using TORMETO.Reminder.DataAccess;

namespace TORMETO.Reminder.BusinessComponent
{
    internal class BCReminderScheduleMethodContext :
        BCMasterMethodContext
        , ICollectionMethodContext<BEReminderSchedule>
        , ISupportBatchLock<BEReminderSchedule>
        , ISupportRetrieveCollection<BEReminderSchedule>
    {
        private BPContext m_Context = CallContextAccessor.GetBPContext();
        private DAReminderSchedule m_DataAccess = DAReminderFactory.Instance.CreateDAReminderSchedule();
        private IBCReminderSchedule m_BCReminderSchedule = BCReminderFactory.Instance.CreateBCReminderScheduleInternal();

        /// <summary>
        /// Used by both Unlock methods; LockedRecords below is the list the parameterless Unlock
        /// releases after the base-class unlock.
        /// </summary>
        private IBCExclusiveRecord m_BCExclusiveRecord = BCCommonFactory.Instance.CreateBCExclusiveRecord();
        public List<BEExclusiveRecord> LockedRecords { get; set; } = new List<BEExclusiveRecord>();
        public List<BEExclusiveRecord> ExclusiveRecords { get; set; } = new List<BEExclusiveRecord>();

        public BCReminderScheduleMethodContext()
        {
        }

        public BCReminderScheduleMethodContext(BusinessResult result) : base(result)
        {
        }

        #region メッセージ用エンティティー名・ロック名

        /// <summary>メッセージ用エンティティー名を取得します。</summary>
        /// <returns>
        /// エンティティー名
        /// </returns>
        public override string EntityName
        {
            get { return "リマインダースケジュール"; }
        }

        /// <summary>ロックを行う際に使用するキー表現前半部を取得します。</summary>
        /// <value>
        /// ロックを行う際に使用するキー表現前半部
        /// </value>
        public override string LockName
        {
            get { return "Reminder_Global_Schedule"; }
        }

        #endregion

        #region ICollectionMethodContext

        /// <summary>
        /// Hides the base Target with a typed view; because the getter uses 'as', a base Target of
        /// another type reads as null instead of throwing.
        /// </summary>
        new public BEReminderSchedule Target
        {
            get { return base.Target as BEReminderSchedule; }
            set { base.Target = value; }
        }
        /// <summary>
        /// Targets supplies the ids for BatchCreate, BatchErase and RetrieveCollectionHelper, so it
        /// must be set before any of them is called, since LINQ over a null list throws.
        /// </summary>
        public List<BEReminderSchedule> Targets { get; set; }
        new public BEReminderSchedule Source
        {
            get { return base.Source as BEReminderSchedule; }
            set { base.Source = value; }
        }
        public List<BEReminderSchedule> Sources { get; set; }

        new public BEReminderScheduleCondition Condition
        {
            get { return base.Condition as BEReminderScheduleCondition; }
            set { base.Condition = value; }
        }

        #endregion

        #region その他

        /// <summary>更新時に他のユーザーによる更新を許可します。</summary>
        public bool AllowConflict { get; set; }

        #endregion

        #region 個別データ存在チェック(タスクの取得含む)

        #region Retrieveオーバライド
        /// <summary>指定したＩＤのスケジュールの存在チェックを行い、存在する場合はタスクの情報と併せてSourceに設定します。</summary>
        /// <param name="id">検索するＩＤ</param>
        /// <param name="forUpdate">更新用条件フラグ</param>
        /// <returns>
        ///   存在する場合は <c>true</c>、それ以外は <c>false</c>。
        /// </returns>
        public override bool Retrieve(int id, bool forUpdate)
        {
            var condition = new BEReminderScheduleCondition();
            condition.Id = id;
            // forUpdate is passed straight through as the update-lock flag of the select.
            condition.WithUpdateLock = forUpdate;

            // スケジュールの取得
            var schedules = m_DataAccess.Select(condition);
            // Zero rows and more than one row are both treated as not found.
            if (schedules.Count != 1)
            {
                return false;
            }
            var schedule = schedules.First();

            // タスクの取得
            var conditionTask = new BEReminderTaskCondition();
            conditionTask.ScheduleId = schedule.Id;
            conditionTask.Status = ReminderTaskStatus.Success;
            // Together with ScheduleId and Status, this selects every task of the schedule whose
            // status is anything other than Success.
            conditionTask.StatusOperator = WhereQueryOperator.NotEqual;    //ばっちりロックをかけるため、すべてのタスクを取得する。但し、「成功」ステータスだけは取得しない
            var taskResult = BCReminderFactory.Instance.CreateBCReminderTaskInternal().Find(conditionTask);

            // A failed task lookup fails the whole retrieve and leaves Source unchanged.
            if (taskResult.Status != BusinessStatus.OK)
            {
                return false;
            }

            // Sorting by ascending id makes each FindLast below pick the matching task with the
            // highest id.
            schedule.Tasks = taskResult.Target.OrderBy(target => target.Id).ToList();

            // タスクが存在する場合は、メンバーなどをセットする
            var task = schedule.Tasks.FindLast(target => target.Status == ReminderTaskStatus.UnderProcess);
            // An in-progress task wins; a waiting task is used only when none is in progress.
            // Example: ids 3 (Waitting) and 5 (UnderProcess) give task 5, while ids 3 and 7 both
            // Waitting give task 7.
            if (task == null) task = schedule.Tasks.FindLast(target => target.Status == ReminderTaskStatus.Waitting);
            if (task != null)
            {
                // The values come from Clone() of the chosen task, not from the task object held
                // in schedule.Tasks; with no such task these fields keep what the select returned.
                var clone = task.Clone();
                schedule.Members = clone.Members;
                schedule.CheckList = clone.CheckList;
                schedule.Programs = clone.Programs;

                // 現在メンバーだけは、進行中のタスクから持ち直す
                schedule.CurrentMember = clone.CurrentMember;
            }

            // Source is assigned only on success, so every false return leaves it as it was.
            Source = schedule;

            return true;
        }
        #endregion

        #region RetrieveCollectionオーバライド

        /// <summary>
        /// Looks ids up through the schedule business component's Find rather than directly through
        /// data access.
        /// </summary>
        public bool RetrieveCollectionHelper(bool forUpdate)
        {
            var sources = new List<BEReminderSchedule>();

            // PostgreSQLの制限（既定値：1600）
            // Targets.Countが1600件を超えると、「検索最大件数を超えました。」というメッセージが表示され動作しない。
            // そのため、100件に分割して取得する。
            // OracleとSQLServer（Top 1000）も同様に分割が必要。今回は、100件に分割した。
            var targetIds = Targets.Select(target => target.Id).ToList();
            var retrieveMax = 100;      // １回に取得する最大件数

            // カウントの処理数ループ
            for (int startIndex = 0; startIndex < targetIds.Count; startIndex += retrieveMax)
            {
                var condition = new BEReminderScheduleCondition();
                condition.IdCollection = targetIds.Skip(startIndex).Take(retrieveMax).ToList();
                condition.IdOperator = WhereQueryOperator.In;
                condition.WithUpdateLock = forUpdate;
                var result = m_BCReminderSchedule.Find(condition);
                if (result.Status != BusinessStatus.OK)
                {
                    // A failing chunk stops the loop and leaves Sources unchanged, even when
                    // earlier chunks succeeded.
                    return false;
                }
                sources.AddRange(result.Target);
            }

            // 取得件数とリストの内容の確認
            if (targetIds.Count != sources.Count || targetIds.Any(id => !sources.Exists(source => source.Id == id)))
            {
                return false;
            }

            Sources = sources;

            return true;
        }

        #endregion

        #endregion

        #region 一般的なメソッド

        #region 登録

        /// <summary>
        /// Create and Modify act on Target, while the Batch methods act on Targets.
        /// </summary>
        public BEReminderSchedule Create()
        {
            return m_DataAccess.Insert(Target);
        }

        public List<BEReminderSchedule> BatchCreate()
        {
            return m_DataAccess.BatchInsert(Targets);
        }

        #endregion

        #region 更新

        public BEReminderSchedule Modify()
        {
            return m_DataAccess.Update(Target);
        }

        #endregion

        #region 削除

        public int Erase()
        {
            // Deletes by Target.Id only and returns the data access's int result.
            return m_DataAccess.Delete(Target.Id);
        }

        public int BatchErase()
        {
            return m_DataAccess.BatchDelete(Targets.Select(target => target.Id).ToList());
        }

        #endregion

        #region 取得関連メソッド

        /// <summary>
        /// Both queries use the typed Condition, which is null if the base condition is not a
        /// schedule condition.
        /// </summary>
        public List<BEReminderSchedule> Find()
        {
            return m_DataAccess.Select(Condition);
        }
        public List<int> FindIdList()
        {
            return m_DataAccess.SelectIdList(Condition);
        }

        #endregion

        #region ロック解除

        /// <summary>
        /// The schedule's exclusive record is released first, and if that fails the task records
        /// are left locked. Task records are batch-unlocked only when at least one exists. On full
        /// success the schedule unlock result is returned, not the task result.
        /// </summary>
        public BusinessResult Unlock(ReminderScheduleWithLockResult withLockesult)
        {
            BusinessResult ret = m_BCExclusiveRecord.Unlock(withLockesult.ExclusiveRecord);
            if (ret.Status != BusinessStatus.OK)
            {
                return ret;
            }
            if (withLockesult.TaskExclusiveRecords.Count > 0)
            {
                var result = m_BCExclusiveRecord.BatchUnlock(withLockesult.TaskExclusiveRecords);
                if (result.Status != BusinessStatus.OK)
                {
                    return result;
                }
            }

            return ret;
        }

        public override void Unlock()
        {
            // Base-class locks are released first, then LockedRecords if any; the batch unlock
            // result is discarded here.
            base.Unlock();

            if (LockedRecords != null && 0 < LockedRecords.Count)
            {
                m_BCExclusiveRecord.BatchUnlock(LockedRecords);
            }
        }

        #endregion

        #endregion
    }

}
