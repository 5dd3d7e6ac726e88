/*
 * Implements the reminder schedule business component: create, modify, erase, batch erase, find,
 * locked get, unlock and import of schedules. Each operation also drives the task and activity
 * components it gets from BCReminderFactory. Every write method follows the same order. It builds
 * a BCReminderScheduleMethodContext around its result, registers constraints, opens a system
 * session with a transaction, synchronizes on "Reminder_Global_Schedule", checks constraints,
 * writes the schedule, and then cascades to tasks and activities. A child component failure sets
 * an error code (method code plus a three-digit suffix), attaches the child result as InnerResult
 * and returns at once. CreateActivity and the two CreateChangeText overloads build the history
 * entry that says who created, imported, changed or deleted a schedule and what differed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// リマインダースケジュールのビジネスコンポーネントです。
    /// </summary>
    [ExceptionContext(Name, Code, ServerLayerType.BusinessComponent)]
    [LoggingContext()]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCReminderSchedule : BusinessComponentBase, IBCReminderSchedule, IBCReminderScheduleInternal
    {
        /// <summary>
        /// ソフトウェアコードです。
        /// </summary>
        internal const string Code = "BCRMS";
        /// <summary>
        /// ソフトウェア名称です。
        /// </summary>
        internal const string Name = "リマインダースケジュール";
        /// <summary>
        /// ソフトウェア例外コードです。
        /// </summary>
        internal const string ExpErrCode = "900";
        /// <summary>
        /// メソッドコード : Create
        /// </summary>
        private const string MethodCode_Create = "BCRMS010";
        /// <summary>
        /// メソッドコード : Modify
        /// </summary>
        private const string MethodCode_Modify = "BCRMS020";
        /// <summary>
        /// メソッドコード : Erase
        /// </summary>
        private const string MethodCode_Erase = "BCRMS030";
        /// <summary>
        /// メソッドコード : BatchErase
        /// </summary>
        private const string MethodCode_BatchErase = "BCRMS035";
        /// <summary>
        /// メソッドコード : Find
        /// </summary>
        private const string MethodCode_Find = "BCRMS050";
        /// <summary>
        /// メソッドコード : FindIdList
        /// </summary>
        private const string MethodCode_FindIdList = "BCRMS055";
        /// <summary>
        /// メソッドコード : Get
        /// </summary>
        private const string MethodCode_Get = "BCRMS060";
        /// <summary>
        /// メソッドコード : Unlock
        /// </summary>
        private const string MethodCode_Unlock = "BCRMS100";
        /// <summary>
        /// メソッドコード : Import
        /// </summary>
        private const string MethodCode_Import = "BCRMS300";

        /// <summary>
        /// Writes the schedule row, then a creation activity, then the tasks not flagged for
        /// deletion, and finally points the activity at the first created task. The activity is
        /// written before any task exists, so it first gets the TaskId chosen in CreateActivity and
        /// is corrected only once a real task Id is known.
        /// </summary>
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Create + ExpErrCode)]
        public virtual BusinessEntityResult<BEReminderSchedule> Create(BEReminderSchedule beReminderSchedule)
        {
            // The same result instance is handed to the context and is what every exit path of
            // this method returns.
            var result = new BusinessEntityResult<BEReminderSchedule>();
            // bpContext supplies LogOnUserId, which becomes the activity's SystemUserId and the
            // user named in its caption.
            var bpContext = CallContextAccessor.GetBPContext();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_Create;
            context.Target = beReminderSchedule;
            context.Constraints.Add(new ExceptionConstraintNotNull());
            context.Constraints.Add(new ExceptionConstraintSpec());
            // The session and transaction are opened first, then the global synchronization is
            // taken. Every write method in this class (Create, Modify, Erase, BatchErase, Import)
            // uses the same key, so they run one at a time before their constraints are checked.
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // リマインダーグローバル排他
            this.SyncronizeProcess("Reminder_Global_Schedule");

            //制約
            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                // Only a Warning status stops the method here; other statuses go on to the insert.
                return result;
            }

            // A duplicate key on PK_ReminderSchedule becomes a unique-constraint error with code
            // 001 that names the Id. A duplicate key on any other constraint is rethrown to the
            // handling set up by the MethodException attribute.
            try
            {
                result.Target = context.Create();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == "PK_ReminderSchedule")
                {
                    context.SetConstraintError(new ConstraintUnique("001", "ID '" + beReminderSchedule.Id + "' は既に登録されています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }
            // タスクに生成したメインレコードの ID を割当てる
            beReminderSchedule.Tasks.ForEach(member => member.ScheduleId = result.Target.Id);

            // アクティビティ生成
            var activity = CreateActivity(null, beReminderSchedule, bpContext.LogOnUserId);
            // Uses the creation branch of CreateActivity, because source is null. Its Text lists
            // every member, program and checklist item of the input as added.
            var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().Create(activity);
            if (activityResult.Status != BusinessStatus.Normal)
            {
                // Error codes are the method code plus a suffix, for example BCRMS010 + 401 gives
                // BCRMS010401.
                result.SetErrorInfo(context.MethodCode + "401", "アクティビティの作成に失敗しました。");
                result.InnerResult = activityResult;
                return result;
            }

            // タスク生成
            var childTasks = new List<BEReminderTask>();
            // Tasks flagged IsDeleteTarget are not created here, although they also received the
            // new ScheduleId above.
            var targetTasks = beReminderSchedule.Tasks.Where(task => !task.IsDeleteTarget).ToList();

            // One batch call creates all remaining tasks. Its returned entities, not the input
            // tasks, become result.Target.Tasks, and their Ids drive the activity update below.
            var taskResult = BCReminderFactory.Instance.CreateBCReminderTaskInternal().BatchCreate_Internal(targetTasks);
            if (taskResult.Status != BusinessStatus.Normal)
            {
                result.SetErrorInfo(context.MethodCode + "001", "タスクの作成に失敗しました。");
                result.InnerResult = taskResult;
                return result;
            }
            childTasks.AddRange(taskResult.Target);

            // The task list is replaced, so the returned schedule holds only the tasks that were
            // actually created.
            result.Target.Tasks = childTasks;

            // スケジュールにデフォルトアクティビティを登録する
            int taskId = result.Target.Tasks.FirstOrDefault()?.Id ?? 0;
            // taskId is 0 when no task was created, for example when the list was empty or every
            // task was flagged for deletion. The activity then keeps the TaskId it got at
            // creation. With created tasks 51 and 52, taskId is 51.
            if (taskId > 0)
            {
                var activities = new List<BEReminderActivity> {
                    activityResult.Target
                };
                // The update uses the activity entity returned by the create call, so the stored
                // activity is the one that gets the new TaskId.
                activities.ForEach(act => act.TaskId = taskId);

                // A failed activity update reports suffix 402, separate from the 401 used for a
                // failed activity create.
                var actResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().BatchModify_Internal(activities);
                if (actResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "402", "アクティビティの更新に失敗しました。");
                    result.InnerResult = actResult;
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the input with context.Source, the stored schedule held by the context. Only
        /// when CreateActivity finds a difference are the schedule row and an activity written.
        /// Tasks are then processed either way: deletions first, then updates of every task not
        /// flagged for deletion. After that the schedule lock is released.
        /// </summary>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        public virtual BusinessEntityResult<BEReminderSchedule> Modify(BEReminderSchedule beReminderSchedule)
        {
            var result = new BusinessEntityResult<BEReminderSchedule>();
            var bpContext = CallContextAccessor.GetBPContext();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_Modify;
            context.Target = beReminderSchedule;
            context.Constraints.Add(new ExceptionConstraintNotNull());
            context.Constraints.Add(new ExceptionConstraintSpec());
            // ConstraintBeginLock, ConstraintExist and ConstraintUpdate are added on top of the
            // Create checks. The lock is released by context.Unlock() near the end of the method.
            context.Constraints.Add(new ConstraintBeginLock());
            context.Constraints.Add(new ConstraintExist());
            context.Constraints.Add(new ConstraintUpdate());
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // リマインダーグローバル排他
            this.SyncronizeProcess("Reminder_Global_Schedule");

            //制約
            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                return result;
            }

            // BEReminderSchedule に関する変更が無かったか判定
            BEReminderActivity activity = CreateActivity(context.Source, beReminderSchedule, bpContext.LogOnUserId);
            // An empty Text means CreateChangeText found no change in name, message, dates,
            // members, programs, checklist items, their status or their order. For example, if
            // only the checklist order changed, Text is "・チェックリストの並び順を変更" and the row is still
            // modified.
            if (!string.IsNullOrEmpty(activity.Text))
            {
                // BEReminderSchedule に関する変更があった場合には、BEReminderSchedule, BEReminderActivity を更新する
                try
                {
                    // The same duplicate-key mapping as in Create applies: PK_ReminderSchedule
                    // gives error 001, and any other constraint is rethrown.
                    result.Target = context.Modify();
                }
                catch (DuplicateKeyConstraintException ex)
                {
                    if (ex.Constraint == "PK_ReminderSchedule")
                    {
                        context.SetConstraintError(new ConstraintUnique("001", "ID '" + beReminderSchedule.Id + "' は既に登録されています。"));
                        return result;
                    }
                    else
                    {
                        throw;
                    }
                }
            
                // アクティビティ生成
                var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().Create(activity);
                // Suffix 401 again marks a failed activity create, here the change-history entry
                // for the update.
                if (activityResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "401", "アクティビティの作成に失敗しました。");
                    result.InnerResult = activityResult;
                    return result;
                }
            }
            else
            {
                // 特になしのはずだけど、BEReminderSchedule に関する修正側の情報で更新しておく。
                result.Target = beReminderSchedule;
            }

            // 以下、タスク更新処理

            // タスク修正用インスタンス
            var taskImpl = BCReminderFactory.Instance.CreateBCReminderTaskInternal();
            // 変更のないタスクは更新しない
            taskImpl.IgnoreUnchangedTask = true;

            // 子タスクは、タスクのフラグによって更新、削除が行われる

            // 子タスク
            var childTasks = new List<BEReminderTask>();
            // 削除するタスク
            var deleteTasks = beReminderSchedule.Tasks.Where(task => task.IsDeleteTarget).ToList();
            // 修正するもの
            var updateTasks = beReminderSchedule.Tasks.Where(task => !task.IsDeleteTarget).ToList();

            // 子タスクの削除
            if (deleteTasks.Count > 0)
            {
                // Deletions run before updates, each as a single batch call. A failed delete
                // reports suffix 003, a failed update suffix 002.
                var deleteChildTasksResult = taskImpl.BatchErase(deleteTasks);
                if (deleteChildTasksResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "003", "タスクの削除に失敗しました。");
                    result.InnerResult = deleteChildTasksResult;
                    return result;
                }
            }

            // BatchModify runs with IgnoreUnchangedTask set. Only the tasks it returns become the
            // schedule's task list, so flagged tasks never appear in the result.
            if (updateTasks.Count > 0)
            {
                // 子タスクの更新
                var updateChildTasksResult = taskImpl.BatchModify(updateTasks);
                if (updateChildTasksResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "002", "タスクの修正に失敗しました。");
                    result.InnerResult = updateChildTasksResult;
                    return result;
                }
                childTasks.AddRange(updateChildTasksResult.Target);
            }

            // When every task was flagged for deletion, or there were none, the returned schedule
            // ends up with an empty Tasks list.
            result.Target.Tasks = childTasks;

            // Releases the schedule lock that ConstraintBeginLock took, after the schedule,
            // activity and task writes have all succeeded.
            context.Unlock();

            return result;
        }

        /// <summary>
        /// Writes a deletion activity, erases every task in the input, then erases the schedule row
        /// and releases its lock. The task component is run with EraseScheduleIfNeed set to false,
        /// and the schedule itself is removed here by context.Erase() afterwards.
        /// </summary>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_Erase + ExpErrCode)]
        public virtual BusinessResult Erase(BEReminderSchedule beReminderSchedule)
        {
            var result = new BusinessResult();
            var bpContext = CallContextAccessor.GetBPContext();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_Erase;
            context.Target = beReminderSchedule;
            context.Constraints.Add(new ExceptionConstraintNotNull());
            context.Constraints.Add(new ExceptionConstraintSpec());
            context.Constraints.Add(new ConstraintBeginLock());
            context.Constraints.Add(new ConstraintExist());
            context.Constraints.Add(new ConstraintUpdate());
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // リマインダーグローバル排他
            this.SyncronizeProcess("Reminder_Global_Schedule");

            //制約
            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                return result;
            }

            // アクティビティ生成
            var activity = CreateActivity(beReminderSchedule, null, bpContext.LogOnUserId);
            // The delete branch of CreateActivity (target null) sets only a caption, with no Text.
            // Its TaskId is the first input task's Id, or DefaultTaskId when the schedule has no
            // tasks.
            var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().Create(activity);
            if (activityResult.Status != BusinessStatus.Normal)
            {
                result.SetErrorInfo(context.MethodCode + "401", "アクティビティの作成に失敗しました。");
                result.InnerResult = activityResult;
                return result;
            }

            // タスクの削除
            var taskImpl = BCReminderFactory.Instance.CreateBCReminderTaskInternal();
            // スケジュールの削除はしない
            taskImpl.EraseScheduleIfNeed = false;
            // Every task in the input is erased, whatever its IsDeleteTarget flag.
            var eraseResult = taskImpl.BatchErase(beReminderSchedule.Tasks);
            if (eraseResult.Status != BusinessStatus.Normal)
            {
                result.SetErrorInfo(context.MethodCode + "003", "タスクの削除に失敗しました。");
                result.InnerResult = eraseResult;
                return result;
            }

            // The schedule row is removed only after its activity and tasks were written, and then
            // the lock is released.
            context.Erase();
            context.Unlock();

            return result;
        }

        /// <summary>
        /// Follows the same sequence as Erase over a list. One activity is built per schedule and
        /// all are created in a single batch. The tasks of all schedules are then erased in one
        /// call, and finally the schedules are erased together and unlocked.
        /// </summary>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_BatchErase + ExpErrCode)]
        public virtual BusinessResult BatchErase(List<BEReminderSchedule> beReminderSchedules)
        {
            var result = new BusinessResult();
            var bpContext = CallContextAccessor.GetBPContext();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_BatchErase;
            context.Targets = beReminderSchedules;
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderSchedule>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderSchedule>());
            context.Constraints.Add(new ConstraintCollectionBeginLock<BEReminderSchedule>());
            context.Constraints.Add(new ConstraintCollectionExist<BEReminderSchedule>());
            context.Constraints.Add(new ConstraintCollectionUpdate<BEReminderSchedule>());
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // リマインダーグローバル排他
            this.SyncronizeProcess("Reminder_Global_Schedule");

            //制約
            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                return result;
            }

            // アクティビティ生成
            var activities = beReminderSchedules
                .Select(beReminderSchedule => CreateActivity(beReminderSchedule, null, bpContext.LogOnUserId))
                .ToList();
            // All activities are built before anything is deleted. Each reads its TaskId from the
            // first task of its own input schedule.
            var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().BatchCreate_Internal(activities);
            if (activityResult.Status != BusinessStatus.Normal)
            {
                result.SetErrorInfo(context.MethodCode + "401", "アクティビティの作成に失敗しました。");
                result.InnerResult = activityResult;
                return result;
            }

            // 削除対象のスケジュールのタスクをすべて集める
            var tasks = new List<BEReminderTask>();
            // Example: schedules with 2, 0 and 3 tasks give one list of 5 tasks. If no schedule
            // has tasks, the task component is not called at all.
            beReminderSchedules.ForEach(schedule => tasks.AddRange(schedule.Tasks));

            // タスクの削除処理が1回で行えるように、まとめて削除する
            if (tasks.Count > 0)
            {
                // タスクの削除
                var taskImpl = BCReminderFactory.Instance.CreateBCReminderTaskInternal();
                // スケジュールの削除はしない
                taskImpl.EraseScheduleIfNeed = false;
                var eraseResult = taskImpl.BatchErase(tasks);
                if (eraseResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "003", "タスクの削除に失敗しました。");
                    result.InnerResult = eraseResult;
                    return result;
                }
            }

            // リマインダースケジュールの削除
            context.BatchErase();
            // The collection lock taken by ConstraintCollectionBeginLock is released only after
            // the batch erase.
            context.Unlock();

            return result;
        }

        /// <summary>
        /// Searches schedules by condition, then loads their tasks that are not Done. It can keep
        /// only tasks that have a given member, groups the tasks by schedule, and copies members,
        /// checklist and programs from one representative task onto each schedule.
        /// </summary>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
        public virtual BusinessEntityResult<List<BEReminderSchedule>> Find(BEReminderScheduleCondition condition)
        {
            var result = new BusinessEntityResult<List<BEReminderSchedule>>();
            var bpContext = CallContextAccessor.GetBPContext();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_Find;
            context.Condition = condition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());
            // No transaction behavior is given, so the search runs without the transaction the
            // write methods begin.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                return result;
            }

            result.Target = context.Find();
            // スケジュール情報も取得しているならタスク等の情報も取得する
            if (0 < result.Target.Count)
            {
                // The Ids come from the schedules found above and drive the chunked task queries
                // that follow.
                var scheduleIds = result.Target
                    .Select(beReminderTask => beReminderTask.Id)
                    .ToList();


                // タスクの取得は、スケジュールID 100件ずつ。
                // SQLServer で 2100 以上パラメータを指定すると例外が起きるので、分割して検索する
                List<BEReminderTask> allTasks = new List<BEReminderTask>();
                // Example: 250 schedule Ids give three task queries, at i = 0, 100 and 200, with
                // 100, 100 and 50 Ids.
                for (int i = 0; i < scheduleIds.Count; i += 100)
                {
                    var taskCondition = new BEReminderTaskCondition();
                    // IsExport is passed through unchanged from the schedule condition to each
                    // task query.
                    taskCondition.IsExport = condition.IsExport;
                    taskCondition.ScheduleIdCollection = scheduleIds.Skip(i).Take(100).ToList();
                    taskCondition.ScheduleIdOperator = WhereQueryOperator.In;
                    // Status NotEqual Done means finished tasks are never attached to a schedule
                    // by this method.
                    taskCondition.Status = ReminderTaskStatus.Done;
                    taskCondition.StatusOperator = WhereQueryOperator.NotEqual;

                    // A failure in any chunk returns suffix 005 at once, and the tasks gathered
                    // from earlier chunks are discarded.
                    var r = BCReminderFactory.Instance.CreateBCReminderTaskInternal().Find(taskCondition);
                    if (r.Status != BusinessStatus.Normal)
                    {
                        result.SetErrorInfo(context.MethodCode + "005", "タスクの取得に失敗しました。");
                        result.InnerResult = r;
                        return result;
                    }
                    allTasks.AddRange(r.Target);
                }
                    
                // タスクのメンバーが存在するかどうか
                if (!string.IsNullOrEmpty(condition.TaskMemberSystemUserId))
                {
                    // A schedule whose tasks all lack this member gets no entry in
                    // tasksDictionary. Its Tasks, Members, CheckList and Programs then stay as
                    // context.Find returned them.
                    allTasks.RemoveAll(task => !task.Members.Exists(member => member.SystemUserId == condition.TaskMemberSystemUserId));
                }

                // スケジュールIDで分ける
                var tasksDictionary = allTasks
                    .GroupBy(task => task.ScheduleId)
                    .ToDictionary(
                        grouping => grouping.Key,
                        grouping => grouping
                            .OrderBy(task => task.Id) // 意図しない順番で返ってくることがあるので、ここでも並び替えておく
                            .ToList()); 

                // Tasks are sorted by ascending Id, so FindLast picks the highest-Id Active task,
                // or the highest-Id Standby task if no task is Active. Example: tasks 10 Active,
                // 11 Standby, 12 Active pick 12. Tasks 10 Standby and 11 Standby pick 11. With
                // neither status present, the schedule keeps its own Members, CheckList, Programs
                // and CurrentMember.
                result.Target.ForEach(schedule =>
                {
                    if (tasksDictionary.ContainsKey(schedule.Id))
                    {
                        // スケジュール情報にタスク情報をくっつける
                        schedule.Tasks = tasksDictionary[schedule.Id];

                        // スケジュールごとに最新の子タスクを１つ取る。
                        var task = schedule.Tasks.FindLast(target => target.Status == ReminderTaskStatus.Active);
                        if (task == null)
                        {
                            task = schedule.Tasks.FindLast(target => target.Status == ReminderTaskStatus.Standby);
                        }
                        if (task != null)
                        {
                            // そのスケジュールの最後の子タスクのメンバーや作業やプログラムをスケジュールに登録しておく
                            BEReminderTask lastTake = task.Clone();

                            // Members, CheckList and Programs come from a Clone of the chosen
                            // task, while CurrentMember is read from the task itself.
                            schedule.Members = lastTake.Members;
                            schedule.CheckList = lastTake.CheckList;
                            schedule.Programs = lastTake.Programs;
                            schedule.CurrentMember = task.CurrentMember;
                        }
                    }
                });
            }
            
            // When no schedule matched, the task queries are skipped and the empty list is
            // returned.
            return result;
        }

        /// <summary>
        /// Runs the same condition checks as Find but returns only schedule Ids from
        /// context.FindIdList, with no task loading or merging.
        /// </summary>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindIdList + ExpErrCode)]
        public virtual BusinessEntityResult<List<int>> FindIdList(BEReminderScheduleCondition condition)
        {
            var result = new BusinessEntityResult<List<int>>();
            var bpContext = CallContextAccessor.GetBPContext();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_FindIdList;
            context.Condition = condition;
            context.Constraints.Add(new ExceptionConstraintConditionNotNull());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());
            OpenSystemSession(SessionBehavior.OpenIfNot);

            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                return result;
            }

            result.Target = context.FindIdList();
            return result;
        }

        /// <summary>
        /// Passes the logged-on user's Id as the member filter. Tasks without that user as a member
        /// are therefore dropped from the returned schedule, unless the Id is null or empty.
        /// </summary>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        public virtual ReminderScheduleWithLockResult Get(int id, bool forUpdate)
        {
            var context = CallContextAccessor.GetBPContext();
            return Get(id, forUpdate, context.LogOnUserId);
        }

        /// <summary>
        /// Loads one schedule by Id and, when forUpdate is set, locks the schedule and its
        /// remaining tasks. It returns the schedule with the exclusive records that Unlock later
        /// needs.
        /// </summary>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        private ReminderScheduleWithLockResult Get(int id, bool forUpdate, string taskMemberSystemUserId)
        {
            var result = new ReminderScheduleWithLockResult();

            var context = new BCReminderScheduleMethodContext(result);
            context.TargetId = id;
            context.MethodCode = MethodCode_Get;
            // forUpdate adds the lock constraint and also makes the session begin a transaction; a
            // plain read uses TransactionBehavior.None.
            if (forUpdate)
            {
                context.Constraints.Add(new ConstraintBeginLock());
            }
            context.Constraints.Add(new ConstraintExist(false));
            OpenSystemSession(SessionBehavior.OpenIfNot, forUpdate ? TransactionBehavior.Begin : TransactionBehavior.None);

            // context.Constraints.Add(new ConstraintBeginLock()) が入っているので、
            // このチェックが通ってしまった場合にはもう一回ここに戻ってくることはないので、
            // ロックが掛からなかったことを考えなくて良くなるので、やや複雑な分岐はしなくて良い
            if (context.CheckConstraints().Status != BusinessStatus.Normal)
            {
                // Unlike the write methods, any status other than Normal ends the method here, not
                // only Warning.
                return result;
            }

            // 戻り値としては context.Source を使わず、クローンしたものを使用する。
            // TaskMemberSystemUserIdで絞り込んだ結果を context.Source に格納したくないというのと、
            // まだ context.Source に格納した条件が必要。
            var schedule = context.Source.Clone();

            // タスクのメンバーが存在するかどうか
            if (!string.IsNullOrEmpty(taskMemberSystemUserId))
            {
                // The filter is applied to the clone, so context.Source keeps the full task list.
                schedule.Tasks.RemoveAll(task => !task.Members.Exists(member => member.SystemUserId == taskMemberSystemUserId));
            }

            ReminderTaskBatchLockResult taskBatchLockResult = null;
            if (forUpdate)
            {
                // マスタを Lock しておいて、Tasks を Lock する
                var taskCondition = new BEReminderTaskBatchLockCondition();
                // With AllowConflict false, only the tasks that survived the member filter are
                // sent to be locked.
                taskCondition.AllowConflict = false;
                taskCondition.Targets = schedule.Tasks;
                // リトライする必要も無いので、結果を見て何か返しておしまい
                taskBatchLockResult = BCReminderFactory.Instance.CreateBCReminderTaskInternal().BatchLock(taskCondition);

                if (taskBatchLockResult.Status != BusinessStatus.Normal)
                {
                    // Suffix 006 carries the task component's own error message, not a fixed text.
                    result.SetErrorInfo(context.MethodCode + "006", taskBatchLockResult.ErrorMessage);
                    result.InnerResult = taskBatchLockResult;
                    return result;
                }
            }
            result.Target = schedule;
            // ExclusiveRecord describes the schedule lock, and TaskExclusiveRecords below describe
            // the task locks; both are needed to release them later.
            result.ExclusiveRecord = context.ExclusiveRecord;
            if (taskBatchLockResult != null)
            {
                // When locking happened, the filtered tasks are replaced by the locked task
                // entities the task component returned, sorted by Id.
                result.Target.Tasks = taskBatchLockResult.Target.OrderBy(task => task.Id).ToList(); // 意図しない順番で返ってくることがあるので、ここでも並び替えておく。
                result.TaskExclusiveRecords = taskBatchLockResult.LockedRecords;
            }
            
            return result;
        }

        /// <summary>
        /// Releases the locks described by a ReminderScheduleWithLockResult, as returned by Get
        /// with forUpdate. No constraints are registered, and the method returns context.Unlock's
        /// result in place of the local result.
        /// </summary>
        [MethodException(ExceptionVerbType.Unlock, ErrCode = MethodCode_Unlock + ExpErrCode)]
        public virtual BusinessResult Unlock(ReminderScheduleWithLockResult withLockesult)
        {
            var result = new BusinessResult();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_Unlock;
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                return result;
            }

            return context.Unlock(withLockesult);
        }

        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Import + ExpErrCode)]
        public virtual BusinessEntityResult<List<BEReminderSchedule>> Import(List<BEReminderSchedule> beReminderSchedules)
        {
            var result = new BusinessEntityResult<List<BEReminderSchedule>>();
            var bpContext = CallContextAccessor.GetBPContext();

            var context = new BCReminderScheduleMethodContext(result);
            context.MethodCode = MethodCode_Import;
            context.Targets = beReminderSchedules;
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderSchedule>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderSchedule>());
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // リマインダーグローバル排他
            this.SyncronizeProcess("Reminder_Global_Schedule");

            //制約
            if (context.CheckConstraints().Status == BusinessStatus.Warning)
            {
                return result;
            }

            // 指定するIDはただの参考。
            // スケジュール、タスク、アクティビティを登録してから、IDのために１回ずつUPDATEする仕組みをとる
            beReminderSchedules.ForEach(schedule => schedule.Id = 0);

            // リマインダースケジュールの生成
            try
            {
                // The Ids were zeroed just before this call. The steps below read each input
                // entity's Id after BatchCreate, so they use whatever Id the batch create leaves
                // on the input objects.
                result.Target = context.BatchCreate();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == "PK_ReminderSchedule")
                {
                    // Several schedules are created at once, so the duplicate message names no
                    // single Id.
                    context.SetConstraintError(new ConstraintUnique("001", "IDが重複しています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }

            // Each activity is paired with its schedule so the TaskId update below can reach that
            // schedule's imported tasks.
            var createActivities = new List<Tuple<BEReminderSchedule, BEReminderActivity>>();
            var createTasks = new List<BEReminderTask>();


            // 各タスクには、親であるスケジュールのIdを割り当てる
            // 各アクティビティを作成する
            beReminderSchedules.ForEach(beReminderSchedule =>
            {
                // Every task, including ones flagged for deletion, gets the parent Id before the
                // filtering two lines below.
                beReminderSchedule.Tasks.ForEach(task => task.ScheduleId = beReminderSchedule.Id);
                // isImport true selects the import caption and leaves Text unset, so no change
                // list is written for imports.
                createActivities.Add(Tuple.Create(beReminderSchedule, CreateActivity(null, beReminderSchedule, bpContext.LogOnUserId, true)));
                createTasks.AddRange(beReminderSchedule.Tasks.Where(task => !task.IsDeleteTarget));
            });
            //large: アクティビティの生成
            List<BEReminderActivity> defaultActivities = new List<BEReminderActivity>();
            // There is one activity per schedule, so the batch is skipped only when the input list
            // is empty.
            if (createActivities.Count > 0)
            {
                var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().BatchCreate_Internal(createActivities.Select(tuple => tuple.Item2).ToList());
                if (activityResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "401", "アクティビティの作成に失敗しました。");
                    result.InnerResult = activityResult;
                    return result;
                }
                defaultActivities.AddRange(activityResult.Target);
            }

            //large: タスクの生成
            List<BEReminderTask> importTasks = new List<BEReminderTask>();
            if (createTasks.Count > 0)
            {
                // Tasks go through the task component's Import rather than BatchCreate_Internal. A
                // failure reports suffix 030.
                var taskResult = BCReminderFactory.Instance.CreateBCReminderTaskInternal().Import(createTasks);
                if (taskResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "030", "タスクのインポートに失敗しました。");
                    result.InnerResult = taskResult;
                    return result;
                }
                importTasks.AddRange(taskResult.Target);
            }

            // 処理
            var taskDictionary = importTasks.GroupBy(task => task.ScheduleId)
                .ToDictionary(
                    grouping => grouping.Key,
                    grouping => grouping
                        .OrderBy(task => task.Id) // 意図しない順番で返ってくることがあるので、ここでも並び替えておく
                        .ToList());

            //large: スケジュールの子タスクを割り当てる
            beReminderSchedules.ForEach(beReminderSchedule =>
            {
                // Each schedule's Tasks are replaced by the imported tasks with its Id, or by an
                // empty list when none were imported for it.
                beReminderSchedule.Tasks = taskDictionary.ContainsKey(beReminderSchedule.Id) ? taskDictionary[beReminderSchedule.Id] : new List<BEReminderTask>();
            });
            //large: アクティビティ情報を更新する
            // 先頭タスクの ID をデフォルトアクティビティに割り当てる
            var modifyActivities = new List<BEReminderActivity>();
            foreach (var tuple in createActivities)
            {
                var schedule = tuple.Item1;
                var activity = tuple.Item2;
                // Example: imported tasks 70 and 71 for a schedule give TaskId 70. With no tasks
                // the value is 0 and that activity is left out of the update batch.
                int taskId = schedule.Tasks.FirstOrDefault()?.Id ?? 0;
                if (taskId > 0)
                {
                    activity.TaskId = taskId;
                    modifyActivities.Add(activity);
                }
            }

            if (modifyActivities.Count > 0)
            {
                var actResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().BatchModify_Internal(modifyActivities);
                if (actResult.Status != BusinessStatus.Normal)
                {
                    result.SetErrorInfo(context.MethodCode + "402", "アクティビティの更新に失敗しました。");
                    result.InnerResult = actResult;
                    return result;
                }
            }

            // On success each input schedule carries its imported tasks, and the schedules
            // returned by BatchCreate are in result.Target.
            return result;
        }

        /// <summary>
        /// Chooses the wording from which argument is null. A null source means create, or import
        /// when isImport is set; a null target means delete; both set means update. TaskId is the
        /// first task's Id or DefaultTaskId, taken from target for create and from source for
        /// delete and update. Example: with no tasks it is DefaultTaskId, and with a first task Id
        /// of 7 it is 7.
        /// </summary>
        internal static BEReminderActivity CreateActivity(BEReminderSchedule source, BEReminderSchedule target, string userId, bool isImport = false)
        {
            var beReminderActivity = new BEReminderActivity();
            if (source == null)
            {
                // Create
                beReminderActivity.TaskId = target.Tasks.FirstOrDefault()?.Id ?? target.DefaultTaskId;
                beReminderActivity.TaskName = target.Name;
                beReminderActivity.SystemUserId = userId;
                beReminderActivity.ActivityType = ReminderActivityType.Text;
                if (isImport)
                {
                    // Import activities get only a caption; Text stays unset, unlike the create
                    // branch below.
                    beReminderActivity.Caption = target.GetCurrentUserName(userId) + " さんがスケジュールをインポートしました。";
                }
                else
                {
                    beReminderActivity.Caption = target.GetCurrentUserName(userId) + " さんがスケジュールを作成しました。";
                    // The single-argument overload lists everything on the new schedule as added.
                    beReminderActivity.Text = CreateChangeText(target);
                }
                beReminderActivity.IsCurrentUser = true;
            }
            else if (target == null)
            {
                // Delete
                beReminderActivity.TaskId = source.Tasks.FirstOrDefault()?.Id ?? source.DefaultTaskId;
                // The delete branch reads the name from source because there is no target.
                beReminderActivity.TaskName = source.Name;
                beReminderActivity.SystemUserId = userId;
                beReminderActivity.ActivityType = ReminderActivityType.Text;
                beReminderActivity.Caption = source.GetCurrentUserName(userId) + " さんがスケジュールを削除しました。";
                beReminderActivity.IsCurrentUser = true;
            }
            else
            {
                // Update
                beReminderActivity.TaskId = source.Tasks.FirstOrDefault()?.Id ?? source.DefaultTaskId;
                // The update branch takes TaskId from the stored tasks but the name and caption
                // user from the modified schedule.
                beReminderActivity.TaskName = target.Name;
                beReminderActivity.SystemUserId = userId;
                beReminderActivity.ActivityType = ReminderActivityType.Text;
                beReminderActivity.Caption = target.GetCurrentUserName(userId) + " さんがスケジュールを修正しました。";
                // An empty Text here is how Modify recognizes that nothing changed.
                beReminderActivity.Text = CreateChangeText(source, target);
                beReminderActivity.IsCurrentUser = true;
            }

            return beReminderActivity;
        }

        /// <summary>
        /// Builds one line per member, program and checklist item, in list order, joined with
        /// Environment.NewLine. It returns an empty string when all three lists are empty.
        /// </summary>
        private static string CreateChangeText(BEReminderSchedule target)
        {
            var changeTextList = new List<string>();

            foreach (var member in target.Members) { changeTextList.Add("・メンバー [" + member.SystemUserName + "] を追加"); }
            foreach (var program in target.Programs) { changeTextList.Add("・処理 [" + program.AppName + " - " + program.ProgramName + "] を追加"); }
            foreach (var item in target.CheckList) { changeTextList.Add("・作業 [" + item.Text + "] を追加"); }

            return string.Join(Environment.NewLine, changeTextList.ToArray());
        }

        /// <summary>
        /// Builds the change lines in a fixed order: name, message, start date and due date, then
        /// members, programs and checklist items added or removed, then checklist status changes,
        /// and finally the checklist order. An empty result means no difference.
        /// </summary>
        private static string CreateChangeText(BEReminderSchedule source, BEReminderSchedule target)
        {
            var changeTextList = new List<string>();

            if (source.Name != target.Name)
            {
                changeTextList.Add("・スケジュール名を変更");
            }

            if (source.Message != target.Message)
            {
                changeTextList.Add("・本文を変更");
            }

            if (source.StartDate != target.StartDate)
            {
                changeTextList.Add("・開始日を変更");
            }

            if (source.DueDate != target.DueDate)
            {
                changeTextList.Add("・期限を変更");
            }

            // 「メンバー」「処理」「作業」の「追加」「削除」の変更チェック

            // 「メンバー」「処理」「作業」は指定した順番で保持される
            // 順番のみの変更は変更は無いものして扱う
            var memberComparer = new MemberComparer();
            // Except with a comparer is a set difference, so reordering alone adds no line.
            // Example: source members [A, B] and target [B, C] give "C を追加" and then "A を削除".
            foreach (var member in target.Members.Except(source.Members, memberComparer))
            {
                changeTextList.Add("・メンバー [" + member.SystemUserName + "] を追加");
            }
            foreach (var member in source.Members.Except(target.Members, memberComparer))
            {
                changeTextList.Add("・メンバー [" + member.SystemUserName + "] を削除");
            }

            foreach (var targetMember in target.Members)
            {
                // 修正前の Members に存在しているかどうか
                var sourceMember = source.Members.Find(member => member.SystemUserId == targetMember.SystemUserId);
            }

            // Programs are compared with ProgramComparer, and each line shows AppName and
            // ProgramName.
            var programComparer = new ProgramComparer();
            foreach (var program in target.Programs.Except(source.Programs, programComparer))
            {
                changeTextList.Add("・処理 [" + program.AppName + " - " + program.ProgramName + "] を追加");
            }
            foreach (var program in source.Programs.Except(target.Programs, programComparer))
            {
                changeTextList.Add("・処理 [" + program.AppName + " - " + program.ProgramName + "] を削除");
            }

            var checkListItemComparer = new CheckListItemComparer();
            // Checklist items are compared with CheckListItemComparer, and each line shows the
            // item Text.
            foreach (var item in target.CheckList.Except(source.CheckList, checkListItemComparer))
            {
                changeTextList.Add("・作業 [" + item.Text + "] を追加");
            }
            foreach (var item in source.CheckList.Except(target.CheckList, checkListItemComparer))
            {
                changeTextList.Add("・作業 [" + item.Text + "] を削除");
            }

            // 「作業」の状態の変更チェック
            foreach (var targetItem in target.CheckList)
            {
                // Items are matched by Text, taking the first source item with equal Text. A
                // renamed item therefore shows up as an addition and a removal, not as a status
                // change.
                var sourceItem = source.CheckList.Find(item => item.Text == targetItem.Text);
                // ここは IsDone の状態のチェックではない
                if (sourceItem != null && sourceItem.Status != targetItem.Status)
                {
                    // The new status is written using the display text that Tool.GetEnumFieldText
                    // returns for the enum value.
                    changeTextList.Add("・作業 [" + targetItem.Text + "] の状態を [" + Tool.GetEnumFieldText<ReminderCheckListItemStatus>(targetItem.Status) + "] に変更");
                }
            }

            // 「作業」の並び順の変更チェック
            int targetIndex = 0;
            // Walks the source items in order, finds each one in the target by Text, and reports a
            // reorder as soon as a found position is lower than the last one found. Example:
            // source [a, b, c] and target [b, a, c] give a → 1, then b → 0 < 1, so a reorder is
            // reported. Source [a, b] and target [a, x, b] give 0 then 2, which is not a reorder.
            foreach (var sourceItem in source.CheckList)
            {
                int index = target.CheckList.FindIndex(targetItem => targetItem.Text == sourceItem.Text);
                if (0 <= index && index < targetIndex)
                {
                    changeTextList.Add("・チェックリストの並び順を変更");
                    break;
                }
                // A position of -1 (item not in the target) leaves the previous position in place.
                if (0 <= index)
                {
                    targetIndex = index;
                }
            }

            // When no difference was found the list is empty and the joined string is empty.
            return string.Join(Environment.NewLine, changeTextList.ToArray());
        }
    }
}
