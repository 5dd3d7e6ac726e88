/*
 * Business component for reminder tasks that creates, updates, soft-deletes, physically deletes,
 * queries, locks and imports task rows together with their member, program, checklist, attachment
 * and activity child rows. Each public method wraps its result in a BCReminderTaskMethodContext,
 * registers constraints, opens a session, runs CheckConstraints and returns early on ERROR. The
 * writing methods also call SyncronizeProcess with one shared key before the check. Child rows go
 * through internal components from BCReminderFactory. On update, members, programs and checklist
 * items are erased by task Id and then recreated from the entity. Task-level changes are recorded
 * as activities built by CreateActivity and the CreateChangeText overloads, numbered above
 * GetMaxActivityNumber, and a failing child step returns a suffixed error code with the child's
 * result in InnerResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// リマインダータスクのビジネスコンポーネント
    /// </summary>
    [ExceptionContextAttribute("リマインダータスク", "BCRMT", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCReminderTask : BusinessComponentBase, IBCReminderTask, IBCReminderTaskInternal
    {
        #region 定数

        /// <summary>
        /// Class code used as the first part of the ErrCode values in the MethodException
        /// attributes, built as Code + method code + ExpErrCode; for Create that gives "BCRMT" +
        /// "BCRMT010" + "900" = "BCRMTBCRMT010900".
        /// </summary>
        internal const string Code = "BCRMT";
        internal const string Name = "リマインダータスク";

        internal const string ExpErrCode = "900";

        /// <summary>
        /// Per-method codes, also stored in method.MethodCode, to which SetErrorInfo appends a
        /// three-digit suffix. Within this class the hundreds digit marks the child type (1
        /// members, 2 programs, 3 checklist, 4 activities, 5 schedules, 6 files) and the last digit
        /// marks the step (1 create, 2 modify, 3 erase, 5 find). A failed member insert in Create
        /// therefore reports "BCRMT010101".
        /// </summary>
        private const string MethodCode_Create = "BCRMT010";
        private const string MethodCode_CreateNotice = "BCRMT011";
        private const string MethodCode_BatchCreate = "BCRMT015";
        private const string MethodCode_Modify = "BCRMT020";
        private const string MethodCode_BatchModify = "BCRMT025";
        private const string MethodCode_Erase = "BCRMT030";
        private const string MethodCode_BatchErase = "BCRMT035";
        private const string MethodCode_ErasePhisical = "BCRMT039";
        private const string MethodCode_Find = "BCRMT050";
        private const string MethodCode_FindIdList = "BCRMT055";
        private const string MethodCode_Get = "BCRMT060";
        private const string MethodCode_BatchLock = "BCRMT065";
        private const string MethodCode_GetCount = "BCRMT070";
        private const string MethodCode_Unlock = "BCRMT100";
        private const string MethodCode_BatchUnlock = "BCRMT105";
        private const string MethodCode_Import = "BCRMT300";

        #endregion

        #region プロパティ

        /// <summary>
        /// 変更履歴情報の取得時に指定されたタスクに変更がなければ無視するかどうか
        /// </summary>
        public bool IgnoreUnchangedTask { get; set; }

        /// <summary>
        /// 一括削除時に指定されたスケジュールも削除するかどうか
        /// </summary>
        public bool EraseScheduleIfNeed { get; set; } = true;

        #endregion 

        #region 登録

        /// <summary>
        /// BEReminderTask情報を作成する。
        /// </summary>
        /// <param name="beReminderTask">作成する情報</param>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + MethodCode_Create + ExpErrCode)]
        public virtual BusinessEntityResult<BEReminderTask> Create(BEReminderTask beReminderTask)
        {
            // Flow: validate, insert the task row, copy its Id into every child, then create
            // members, programs, checklist items, files and activities in that order. The first
            // child failure returns with that child's result as InnerResult, and steps already
            // done are not undone by this method.
            var result = new BusinessEntityResult<BEReminderTask>();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_Create;

            method.Target = beReminderTask;


            // These null and spec constraints are evaluated by the CheckConstraints call below,
            // which runs only after the session is opened and SyncronizeProcess is called.
            method.Constraints.Add(new ExceptionConstraintNotNull());
            method.Constraints.Add(new ExceptionConstraintSpec());


            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // Every writing method in this class passes this same key, after opening the session
            // and before checking constraints. The read, lock and unlock methods do not call it.
            SyncronizeProcess("Reminder_Global_Task");

            // On ERROR the method returns before any insert, with the status already set on result
            // through the method context.
            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }


            // リマインダータスクレコード作成
            try
            {
                result.Target = method.Create();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // Only a primary-key clash on the task table becomes a business error
                // (ConstraintUnique "001", with the Id in the message). Any other duplicate-key
                // violation is rethrown unchanged.
                if (ex.Constraint == "PK_ReminderTask")
                {
                    method.SetConstraintError(new ConstraintUnique("001", string.Format("ID '{0}' は既に登録されています。", beReminderTask.Id)));
                    return result;
                }

                throw;
            }

            // Children are stamped with result.Target.Id as returned by method.Create before their
            // batch inserts, so every child row refers to the stored task.
            beReminderTask.Members.ForEach(member => member.TaskId = result.Target.Id);
            beReminderTask.Programs.ForEach(program => program.TaskId = result.Target.Id);
            beReminderTask.CheckList.ForEach(item => item.TaskId = result.Target.Id);
            beReminderTask.Files.ForEach(file => file.TaskId = result.Target.Id);
            beReminderTask.Activities.ForEach(activity => activity.TaskId = result.Target.Id);


            // メンバーレコード一括作成
            var memberResult = BCReminderFactory.Instance.CreateBCReminderTaskMemberInternal().BatchCreate_Internal(beReminderTask.Members);
            // Members are always sent to BatchCreate_Internal, even when the list is empty,
            // whereas programs, checklist items and files below are skipped when empty.
            if (memberResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "101", "メンバーの作成に失敗しました。");
                result.InnerResult = memberResult;

                return result;
            }

            // The entity's list is replaced by the records the member component returned, so the
            // caller gets the stored rows back.
            beReminderTask.Members = memberResult.Target;


            if (beReminderTask.Programs.Count > 0)
            {
                // 対象処理レコード一括作成
                var programResult = BCReminderFactory.Instance.CreateBCReminderTaskProgramInternal().BatchCreate_Internal(beReminderTask.Programs);
                if (programResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "201", "対象処理の作成に失敗しました。");
                    result.InnerResult = programResult;

                    return result;
                }

                beReminderTask.Programs = programResult.Target;
            }


            if (beReminderTask.CheckList.Count > 0)
            {
                // チェックリストレコード一括作成
                var checkListResult = BCReminderFactory.Instance.CreateBCReminderCheckListItemInternal().BatchCreate_Internal(beReminderTask.CheckList);
                if (checkListResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "301", "チェックリストの作成に失敗しました。");
                    result.InnerResult = checkListResult;

                    return result;
                }

                beReminderTask.CheckList = checkListResult.Target;
            }


            if (beReminderTask.Files.Count > 0)
            {
                // 添付書類レコード一括作成
                var fileResult = BCReminderFactory.Instance.CreateBCReminderTaskFileInternal().BatchCreate_Internal(beReminderTask.Files);
                if (fileResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "601", "添付書類の作成に失敗しました。");
                    result.InnerResult = fileResult;

                    return result;
                }

                beReminderTask.Files = fileResult.Target;
            }


            // アクティビティレコード一括作成
            var activities = beReminderTask.Activities.OrderBy(activity => activity.CreateTime).ToList();
            // After sorting by CreateTime, the "task created" entry from CreateActivity(null, ...)
            // is put in front, and every activity is renumbered from 1, overwriting any Number it
            // carried. For example, two supplied activities become 2 and 3 behind the creation
            // entry's 1.
            activities.Insert(0, CreateActivity(null, beReminderTask, context.LogOnUserId));
            int number = 1;
            activities.ForEach(activity => activity.Number = number++);
            // All activities, the creation entry included, go in one batch call. Unlike
            // BatchCreateCore and Modify, the returned list is not re-sorted newest first here.
            var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().BatchCreate_Internal(activities);
            if (activityResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "401", "アクティビティの作成に失敗しました。");
                result.InnerResult = activityResult;

                return result;
            }

            beReminderTask.Activities = activityResult.Target;


            return result;
        }

        /// <summary>
        /// BEReminderTaskNotice情報を作成する。
        /// </summary>
        /// <param name="beReminderTask">作成する情報</param>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + MethodCode_CreateNotice + ExpErrCode)]
        public virtual BusinessEntityResult<List<BEReminderTask>> CreateNotice(BEReminderTask beReminderTask)
        {
            var result = new BusinessEntityResult<List<BEReminderTask>>();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_CreateNotice;

            method.Target = beReminderTask;


            method.Constraints.Add(new ExceptionConstraintNotNull());
            method.Constraints.Add(new ExceptionConstraintSpec());


            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("Reminder_Global_Task");

            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }



            // Fans one template task out into one task per data area that has matching users.
            // Areas are read in slices of takeSize, each area's users become the members of a
            // clone of beReminderTask, and clones are saved through BatchCreate_Internal in
            // groups.
            var notice = beReminderTask.Notice;


            // ユーザーを一定数ごとに取得して、タスクを作成する処理
            int takeSize = 10;
            // index walks notice.DataAreaNames in steps of takeSize (10). With 25 names the loop
            // runs for index 0, 10 and 20, and the last slice holds 5 names.
            int index = 0;

            // Set only after a batch saves successfully. If no data area yields any user, nothing
            // is saved and the method ends with error suffix "001".
            bool atLeastOne = false;
            var tasks = new List<BEReminderTask>();
            while (index < notice.DataAreaNames.Count)
            {
                // 一定数のデータエリアを取得
                var dataAreaNames = notice.DataAreaNames.Skip(index).Take(takeSize);


                // データエリアに該当する通信利用者を取得
                var userAreaResult = BCCommonFactory.Instance.CreateBCCommonAreaUser().FindUsersInDataAreas_Internal(
                    dataAreaNames, notice.CertifyType, notice.UserType == ReminderNoticeUserType.SupervisorType);

                // Users are grouped by DataArea, so the lookup contains an area only when the user
                // query returned at least one user for it. The value is the grouping of that
                // area's users.
                var areaUserDictionary = userAreaResult.GroupBy(areaUser => areaUser.DataArea)
                    .ToDictionary(grouping => grouping.Key);


                // タスクを作成
                foreach (string dataAreaName in notice.DataAreaNames.Where(dataAreaName => areaUserDictionary.ContainsKey(dataAreaName)))
                {
                    // The foreach scans the whole DataAreaNames list, but only names found in
                    // areaUserDictionary pass, and a name listed twice yields two clones. Each
                    // clone has Notice cleared and gets the area's users as members, each with
                    // NoticeTime set to the task's StartDate.
                    var task = beReminderTask.Clone();

                    task.Notice = null;
                    task.Members = areaUserDictionary[dataAreaName].Select(areaUser => new BEReminderTaskMember
                    {
                        SystemUserId = areaUser.UserId,
                        SystemUserName = areaUser.NameCache,
                        NoticeTime = task.StartDate,
                    }).ToList();

                    tasks.Add(task);
                }


                // 一定数たまったら登録処理
                if (tasks.Count > takeSize)
                {
                    // Saving happens only once more than takeSize (10) clones are pending, so
                    // exactly 10 pending clones wait for the next slice or for the final flush.
                    // For example, two slices of 10 areas with users give 20 clones saved in one
                    // call after the second slice.
                    var createResult = ((IBCReminderTaskInternal)this).BatchCreate_Internal(tasks);
                    if (createResult.Status != BusinessStatus.OK)
                    {
                        // A failed batch returns the BatchCreate_Internal result itself rather
                        // than this method's result. Its codes therefore carry the batch-create
                        // prefix ("BCRMT015" plus suffix), and tasks saved by earlier batches are
                        // not reported.
                        return createResult;

                    }
                    else
                    {
                        // Target stays null until the first successful batch; each batch's saved
                        // tasks are then appended to it.
                        if (result.Target == null)
                            result.Target = new List<BEReminderTask>();

                        result.Target.AddRange(createResult.Target);

                        // Clearing the pending list keeps already saved clones out of the next
                        // flush.
                        tasks.Clear();
                        atLeastOne = true;
                    }
                }

                // 次の一定数のデータエリアを取得
                index += takeSize;
            }


            // 残りも登録処理
            if (tasks.Count > 0)
            {
                // Saves the clones that never exceeded the threshold. With only 3 areas in total,
                // this is the only save.
                var createResult = ((IBCReminderTaskInternal)this).BatchCreate_Internal(tasks);
                if (createResult.Status != BusinessStatus.OK)
                {
                    return createResult;
                }
                else
                {
                    if (result.Target == null)
                        result.Target = new List<BEReminderTask>();

                    result.Target.AddRange(createResult.Target);

                    tasks.Clear();
                    atLeastOne = true;
                }
            }


            // 無ければエラー
            if (!atLeastOne)
            {
                result.SetErrorInfo(method.MethodCode + "001", "通知対象のユーザーが見つかりませんでした。");
                return result;
            }


            return result;
        }

        /// <summary>
        /// BEReminderTask情報を作成する。 (ビジネスコンポーネント間用)
        /// </summary>
        /// <param name="beReminderTasks">作成する情報</param>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + MethodCode_BatchCreate + ExpErrCode)]
        BusinessEntityResult<List<BEReminderTask>> IBCReminderTaskInternal.BatchCreate_Internal(List<BEReminderTask> beReminderTasks)
        {
            // Explicit interface implementation, so it is reachable only through
            // IBCReminderTaskInternal, as CreateNotice's cast shows. It shares BatchCreateCore
            // with Import but uses normal numbering and the "created" caption.
            return this.BatchCreateCore(beReminderTasks, MethodCode_BatchCreate);
        }

        /// <summary>
        /// Inserts all tasks in one call, then gathers every task's children into one list per
        /// child type. Each list is inserted with a single batch call, and the stored records are
        /// handed back to their tasks by TaskId. methodCode sets the error-code prefix, isImport
        /// changes activity numbering and caption, and afterCheckConstraints runs between
        /// validation and insert. For example, three tasks with two members each give one member
        /// call with six records.
        /// </summary>
        private BusinessEntityResult<List<BEReminderTask>> BatchCreateCore(List<BEReminderTask> beReminderTasks, string methodCode, bool isImport = false, Action afterCheckConstraints = null)
        {
            var result = new BusinessEntityResult<List<BEReminderTask>>();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = methodCode;

            method.Targets = beReminderTasks;


            method.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderTask>());
            method.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderTask>());


            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("Reminder_Global_Task");

            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }


            // Runs only after validation has passed, which lets Import reset Ids after the
            // constraints have seen the incoming values and before the rows are inserted.
            afterCheckConstraints?.Invoke();


            // リマインダータスクレコード作成
            try
            {
                result.Target = method.BatchCreate();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // Same primary-key mapping as Create, except that the message names no Id because
                // the batch may hold many.
                if (ex.Constraint == "PK_ReminderTask")
                {
                    method.SetConstraintError(new ConstraintUnique("001", "IDが重複しています。"));
                    return result;
                }

                throw;
            }


            var createMembers = new List<BEReminderTaskMember>();
            var createPrograms = new List<BEReminderTaskProgram>();
            var createCheckListItems = new List<BEReminderCheckListItem>();
            var createFiles = new List<BEReminderTaskFile>();
            var createActivities = new List<BEReminderActivity>();

            // Ids are read after method.BatchCreate. Every child of a task, supplied activities
            // included, is stamped with that task's Id so that the stored rows can later be split
            // back by TaskId.
            beReminderTasks.ForEach(beReminderTask =>
            {
                beReminderTask.Members.ForEach(member => member.TaskId = beReminderTask.Id);
                beReminderTask.Programs.ForEach(program => program.TaskId = beReminderTask.Id);
                beReminderTask.CheckList.ForEach(item => item.TaskId = beReminderTask.Id);
                beReminderTask.Files.ForEach(file => file.TaskId = beReminderTask.Id);
                beReminderTask.Activities.ForEach(activity => activity.TaskId = beReminderTask.Id);


                // アクティビティレコード一括作成
                var activities = beReminderTask.Activities.OrderBy(activity => activity.CreateTime).ToList();
                // The creation entry is built from the task as it stands after stamping. It is put
                // ahead of the supplied activities, which are ordered by CreateTime.
                var createActivity = CreateActivity(null, beReminderTask, context.LogOnUserId, isImport);
                activities.Insert(0, createActivity);
                // Numbering starts above the highest Number on the task's own Activities. The
                // creation entry is only in the local list, so it does not count toward that
                // maximum.
                int number = this.GetMaxActivityNumber(beReminderTask) + 1;
                if (isImport)
                {
                    // On import the supplied activities keep their numbers and only the creation
                    // entry is numbered. For example, imported activities numbered 1 to 4 give it
                    // Number 5.
                    createActivity.Number = number;
                }
                else
                {
                    // Otherwise the creation entry and each supplied activity still at 0 are
                    // numbered in list order from max+1, and already numbered activities keep
                    // their values. For example, existing 1 and 2 plus one unnumbered activity
                    // give the creation entry 3 and the new one 4.
                    activities.ForEach(activity =>
                    {
                        if (activity.Number == 0)
                            activity.Number = number++;
                    });
                }


                // The combined activity list receives the local list, so the creation entry is
                // inserted along with the supplied activities.
                createMembers.AddRange(beReminderTask.Members);
                createPrograms.AddRange(beReminderTask.Programs);
                createCheckListItems.AddRange(beReminderTask.CheckList);
                createFiles.AddRange(beReminderTask.Files);
                createActivities.AddRange(activities);
            });


            // メンバーレコード登録
            var memberBC = BCReminderFactory.Instance.CreateBCReminderTaskMemberInternal();
            var modifiedMembers = new List<BEReminderTaskMember>();
            // A child type is inserted only when some task supplied records of it. An empty type
            // leaves its modified list empty, so every task later gets an empty list for that
            // type.
            if (createMembers.Count > 0)
            {
                var memberResult = memberBC.BatchCreate_Internal(createMembers);
                if (memberResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "101", "メンバーの作成に失敗しました。");
                    result.InnerResult = memberResult;

                    return result;
                }

                modifiedMembers.AddRange(memberResult.Target);
            }


            // 対象処理レコード登録
            var programBC = BCReminderFactory.Instance.CreateBCReminderTaskProgramInternal();
            var modifiedPrograms = new List<BEReminderTaskProgram>();
            if (createPrograms.Count > 0)
            {
                var programResult = programBC.BatchCreate_Internal(createPrograms);
                if (programResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "201", "対象処理の作成に失敗しました。");
                    result.InnerResult = programResult;

                    return result;
                }

                modifiedPrograms.AddRange(programResult.Target);
            }


            // チェックリストレコード登録
            var checkListBC = BCReminderFactory.Instance.CreateBCReminderCheckListItemInternal();
            var modifiedCheckList = new List<BEReminderCheckListItem>();
            if (createCheckListItems.Count > 0)
            {
                var checkListResult = checkListBC.BatchCreate_Internal(createCheckListItems);
                if (checkListResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "301", "チェックリストの作成に失敗しました。");
                    result.InnerResult = checkListResult;

                    return result;
                }

                modifiedCheckList.AddRange(checkListResult.Target);
            }


            // 添付レコード登録
            var fileBC = BCReminderFactory.Instance.CreateBCReminderTaskFileInternal();
            var modifiedFiles = new List<BEReminderTaskFile>();
            if (createFiles.Count > 0)
            {
                var fileResult = fileBC.BatchCreate_Internal(createFiles);
                if (fileResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "601", "添付書類の作成に失敗しました。");
                    result.InnerResult = fileResult;

                    return result;
                }

                modifiedFiles.AddRange(fileResult.Target);
            }


            // アクティビティレコード登録
            var activityBC = BCReminderFactory.Instance.CreateBCReminderActivityInternal();
            var modifiedActivities = new List<BEReminderActivity>();
            if (createActivities.Count > 0)
            {
                var activityResult = activityBC.BatchCreate_Internal(createActivities);
                if (activityResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "401", "アクティビティの作成に失敗しました。");
                    result.InnerResult = activityResult;

                    return result;
                }

                modifiedActivities.AddRange(activityResult.Target);
            }


            // 結果格納
            beReminderTasks.ForEach(beReminderTask =>
            {
                // Stored rows are split back by TaskId. CurrentMember becomes the member whose
                // SystemUserId equals the logged-on user, or null when that user is not a member.
                beReminderTask.Members = modifiedMembers.FindAll(target => target.TaskId == beReminderTask.Id);
                beReminderTask.CurrentMember = beReminderTask.Members.Find(member => member.SystemUserId == context.LogOnUserId);

                beReminderTask.Programs = modifiedPrograms.FindAll(target => target.TaskId == beReminderTask.Id);

                beReminderTask.CheckList = modifiedCheckList.FindAll(target => target.TaskId == beReminderTask.Id);

                beReminderTask.Files = modifiedFiles.FindAll(target => target.TaskId == beReminderTask.Id);

                // Activities come back newest first by CreateTime, with ties broken by the larger
                // Id.
                beReminderTask.Activities = modifiedActivities
                    .Where(target => target.TaskId == beReminderTask.Id)
                    .OrderByDescending(target => target.CreateTime)
                    .ThenByDescending(target => target.Id)
                    .ToList();
            });


            method.Unlock();


            return result;
        }

        /// <summary>
        /// BEReminderTask情報を更新する。
        /// </summary>
        /// <param name="beReminderTask">修正する情報</param>
        [MethodException(ExceptionVerbType.Modify, ErrCode = Code + MethodCode_Modify + ExpErrCode)]
        public virtual BusinessEntityResult<BEReminderTask> Modify(BEReminderTask beReminderTask)
        {
            // Updates one task and replaces its children. Members, programs and checklist items
            // are erased by TaskId and recreated from the entity. Attachments are kept or replaced
            // by their flags. Activities are split into untouched, new and edited sets.
            var result = new BusinessEntityResult<BEReminderTask>();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_Modify;

            method.Target = beReminderTask;


            method.Constraints.Add(new ExceptionConstraintNotNull());
            method.Constraints.Add(new ExceptionConstraintSpec());

            method.Constraints.Add(new ConstraintBeginLock());
            method.Constraints.Add(new ConstraintExist());
            method.Constraints.Add(new ConstraintUpdate());


            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("Reminder_Global_Task");

            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }


            // リマインダータスクレコード更新
            try
            {
                result.Target = method.Modify();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // A duplicate primary key raised by the update is reported the same way as in
                // Create.
                if (ex.Constraint == "PK_ReminderTask")
                {
                    method.SetConstraintError(new ConstraintUnique("001", string.Format("ID '{0}' は既に登録されています。", beReminderTask.Id)));
                    return result;
                }

                throw;
            }


            var memberBC = BCReminderFactory.Instance.CreateBCReminderTaskMemberInternal();


            // メンバーレコード全件削除
            var memberCondition = new BEReminderTaskMemberCondition();
            memberCondition.TaskId = beReminderTask.Id;

            // Because rows are erased before being recreated, a task passed with an empty Members
            // list ends with no member rows. Programs and checklist items below follow the same
            // pattern, with suffixes 203/201 and 303/301.
            var memberEraseResult = memberBC.BatchEraseByCondition_Internal(memberCondition);
            if (memberEraseResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "103", "メンバーの削除に失敗しました。");
                result.InnerResult = memberEraseResult;

                return result;
            }


            if (beReminderTask.Members.Count > 0)
            {
                // メンバーレコード一括作成
                var memberResult = memberBC.BatchCreate_Internal(beReminderTask.Members);
                if (memberResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "101", "メンバーの作成に失敗しました。");
                    result.InnerResult = memberResult;

                    return result;
                }

                beReminderTask.Members = memberResult.Target;
            }


            // 対象処理レコード全件削除
            var programBC = BCReminderFactory.Instance.CreateBCReminderTaskProgramInternal();

            var programCondition = new BEReminderTaskProgramCondition();
            programCondition.TaskId = beReminderTask.Id;

            var programEraseResult = programBC.BatchEraseByCondition_Internal(programCondition);
            if (programEraseResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "203", "対象処理の削除に失敗しました。");
                result.InnerResult = programEraseResult;

                return result;
            }


            if (beReminderTask.Programs.Count > 0)
            {
                // 対象処理レコード一括作成
                var programResult = programBC.BatchCreate_Internal(beReminderTask.Programs);
                if (programResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "201", "対象処理の作成に失敗しました。");
                    result.InnerResult = programResult;

                    return result;
                }

                beReminderTask.Programs = programResult.Target;
            }


            // チェックリストレコード全件削除
            var checkListBC = BCReminderFactory.Instance.CreateBCReminderCheckListItemInternal();

            var checkListCondition = new BEReminderCheckListItemCondition();
            checkListCondition.TaskId = beReminderTask.Id;

            var checkListEraseResult = checkListBC.BatchEraseByCondition_Internal(checkListCondition);
            if (checkListEraseResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "303", "チェックリストの削除に失敗しました。");
                result.InnerResult = checkListEraseResult;

                return result;
            }


            if (beReminderTask.CheckList.Count > 0)
            {
                // チェックリストレコード一括作成
                var checkListResult = checkListBC.BatchCreate_Internal(beReminderTask.CheckList);
                if (checkListResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "301", "チェックリストの作成に失敗しました。");
                    result.InnerResult = checkListResult;

                    return result;
                }

                beReminderTask.CheckList = checkListResult.Target;
            }


            // 添付レコード削除
            var fileBC = BCReminderFactory.Instance.CreateBCReminderTaskFileInternal();

            // erasedFiles holds the attachments with neither IsCreated nor IsChanged set. The
            // erase below keeps exactly these, matched by FileName, and they go into the result
            // unchanged.
            var erasedFiles = beReminderTask.Files.Where(file => !file.IsCreated && !file.IsChanged).ToList();

            var fileCondition = new BEReminderTaskFileCondition();
            fileCondition.TaskId = beReminderTask.Id;
            // With kept files, the condition removes this task's attachments whose FileName is not
            // among them. With none kept, the condition has only TaskId and removes every
            // attachment of the task. For example, files a (untouched), b (changed) and c (new)
            // erase every row except a, and b and c are then inserted.
            if (erasedFiles.Count > 0)
            {
                fileCondition.FileNameCollection.AddRange(erasedFiles.Select(file => file.FileName));
                fileCondition.FileNameOperator = WhereQueryOperator.NotIn;
            }
            
            var fileEraseResult = fileBC.BatchEraseByCondition_Internal(fileCondition);
            if (fileEraseResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "603", "添付書類の削除に失敗しました。");
                result.InnerResult = fileEraseResult;

                return result;
            }
            

            // 添付レコード作成
            var files = new List<BEReminderTaskFile>(erasedFiles);
            // Created or changed attachments are inserted fresh. The task's list becomes the kept
            // files plus the inserted ones, ordered by CreateTime.
            var toBeCreatedFiles = beReminderTask.Files.Where(file => file.IsCreated || file.IsChanged).ToList();
            if (toBeCreatedFiles.Count > 0)
            {
                var fileResult = fileBC.BatchCreate_Internal(toBeCreatedFiles);
                if (fileResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "601", "添付書類の作成に失敗しました。");
                    result.InnerResult = fileResult;

                    return result;
                }

                files.AddRange(fileResult.Target);
            }

            beReminderTask.Files = files.OrderBy(target => target.CreateTime).ToList();


            // アクティビティレコード登録
            var activityBC = BCReminderFactory.Instance.CreateBCReminderActivityInternal();
            // Activities fall into three sets: stored and untouched (Id set, not changed), new (Id
            // 0, inserted) and changed (updated). The final list joins the untouched set with the
            // inserted and updated results.
            var unchangedActivities = beReminderTask.Activities.Where(target => target.Id != 0 && !target.IsChanged).ToList();
            var modifyActivities = new List<BEReminderActivity>();
            var createActivities2 = beReminderTask.Activities.Where(activity => activity.Id == 0).OrderBy(activity => activity.CreateTime).ToList();
            // The "task modified" entry compares method.Source with the incoming task and is
            // placed first among the new activities, so it takes the first free number. For
            // example, stored numbers up to 7 plus one new comment give the entry 8 and the
            // comment 9.
            createActivities2.Insert(0, CreateActivity(method.Source, beReminderTask, context.LogOnUserId));
            int number = this.GetMaxActivityNumber(beReminderTask) + 1;
            createActivities2.ForEach(activity =>
            {
                if (activity.Number == 0)
                    activity.Number = number++;
            });

            if (createActivities2.Count > 0)
            {
                var activityResult = activityBC.BatchCreate_Internal(createActivities2);
                if (activityResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "401", "アクティビティの作成に失敗しました。");
                    result.InnerResult = activityResult;

                    return result;
                }

                modifyActivities.AddRange(activityResult.Target);
            }

            // Changed activities are sent for update ordered newest first by CreateTime.
            var modifyActivities2 = beReminderTask.Activities.Where(activity => activity.IsChanged).OrderByDescending(activity => activity.CreateTime).ToList();
            if (modifyActivities2.Count > 0)
            {
                var activityResult = activityBC.BatchModify_Internal(modifyActivities2);
                if (activityResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "402", "アクティビティの修正に失敗しました。");
                    result.InnerResult = activityResult;

                    return result;
                }

                modifyActivities.AddRange(activityResult.Target);
            }

            // The returned list is newest first by CreateTime, then by Id, the same order Find
            // produces.
            beReminderTask.Activities = new[] { 
                    unchangedActivities,
                    modifyActivities } .SelectMany(activitys => activitys)
                    .OrderByDescending(target => target.CreateTime)
                    .ThenByDescending(target => target.Id)
                    .ToList();


            method.Unlock();


            return result;
        }

        /// <summary>
        /// BEReminderTask情報を一括更新する。
        /// </summary>
        /// <param name="beReminderTasks">修正する情報</param>
        [MethodException(ExceptionVerbType.Modify, ErrCode = Code + MethodCode_BatchModify + ExpErrCode)]
        public virtual BusinessEntityResult<List<BEReminderTask>> BatchModify(List<BEReminderTask> beReminderTasks)
        {
            // The public entry always asks for the change-history activity.
            return this.BatchModifyCore(beReminderTasks, true);
        }

        /// <summary>
        /// BEReminderTask情報を一括更新する。
        /// </summary>
        /// <param name="beReminderTasks">修正する情報</param>
        /// <param name="withActivity">変更履歴のアクティビティを追加するかどうか</param>
        [MethodException(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        private BusinessEntityResult<List<BEReminderTask>> BatchModifyCore(List<BEReminderTask> beReminderTasks, bool withActivity)
        {
            // Updates many tasks and replaces their members, programs and checklist items;
            // attachments are not touched here. With withActivity, each task that has a loaded
            // source gets a "modified" activity. When IgnoreUnchangedTask is set, a task whose
            // change text is empty is left out of the write entirely.
            var result = new BusinessEntityResult<List<BEReminderTask>>();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_BatchModify;

            method.Targets = beReminderTasks;


            method.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderTask>());
            method.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderTask>());

            method.Constraints.Add(new ConstraintCollectionBeginLock<BEReminderTask>());
            method.Constraints.Add(new ConstraintCollectionExist<BEReminderTask>());
            method.Constraints.Add(new ConstraintCollectionUpdate<BEReminderTask>());


            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("Reminder_Global_Task");

            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }


            // 明細のあるタスクを抽出、アクティビティを追加
            var targetTasks = new List<BEReminderTask>();
            var ids = beReminderTasks.Select(beReminderTask => beReminderTask.Id).ToList();
            if (withActivity)
            {
                // method.Sources, read after CheckConstraints, are keyed by Id so each incoming
                // task can be compared with its counterpart. Tasks without a counterpart get no
                // activity and are not written, and duplicate source Ids would make ToDictionary
                // throw.
                var sourceDic = method.Sources.ToDictionary(task => task.Id);
                beReminderTasks.ForEach(beReminderTask =>
                {
                    if (sourceDic.ContainsKey(beReminderTask.Id))
                    {
                        var activity = CreateActivity(sourceDic[beReminderTask.Id], beReminderTask, context.LogOnUserId);
                        // The activity, and with it the task, is kept when IgnoreUnchangedTask is
                        // off or the change text is non-empty. For example, with the flag on, a
                        // task whose status, name, message, dates, children and comments all match
                        // its source yields no change lines and is skipped.
                        if (!this.IgnoreUnchangedTask || !string.IsNullOrEmpty(activity.Text))
                        {
                            beReminderTask.Activities.Add(activity);
                            targetTasks.Add(beReminderTask);
                        }
                    }
                });
            }
            else
            {
                targetTasks = new List<BEReminderTask>(beReminderTasks);
            }

            // When every task is skipped, nothing is written and the untouched input list is
            // returned with no error set.
            if (targetTasks.Count == 0)
            {
                result.Target = beReminderTasks;
                return result;
            }

            // Narrowing Targets makes method.BatchModify write only the selected tasks. ids is
            // rebuilt so that child erasure covers the same set.
            method.Targets = targetTasks;
            ids = targetTasks.Select(beReminderTask => beReminderTask.Id).ToList();


            // リマインダータスクレコード更新
            try
            {
                method.BatchModify();
                // The result still carries every input task, including skipped ones, which keep
                // their incoming child lists.
                result.Target = beReminderTasks;
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == "PK_ReminderTask")
                {
                    method.SetConstraintError(new ConstraintUnique("001", "IDが重複しています。"));
                    return result;
                }

                throw;
            }


            // データ元レコードの一括登録・削除
            var createMembers = new List<BEReminderTaskMember>();
            var createPrograms = new List<BEReminderTaskProgram>();
            var createCheckListItems = new List<BEReminderCheckListItem>();
            var createActivities = new List<BEReminderActivity>();
            var modifyActivities = new List<BEReminderActivity>();
            var unchangedActivities = new List<BEReminderActivity>();

            // For each task, new activities (Id 0) are numbered above the task's current maximum.
            // Changed ones are queued for update, and untouched stored ones are kept for the
            // result.
            targetTasks.ForEach(beReminderTask =>
            {
                // アクティビティレコード一括作成
                var activities = beReminderTask.Activities.Where(activity => activity.Id == 0).OrderBy(activity => activity.CreateTime).ToList();
                int number = this.GetMaxActivityNumber(beReminderTask) + 1;
                activities.ForEach(target =>
                {
                    if (target.Number == 0)
                        target.Number = number++;
                });


                createMembers.AddRange(beReminderTask.Members);
                createPrograms.AddRange(beReminderTask.Programs);
                createCheckListItems.AddRange(beReminderTask.CheckList);
                createActivities.AddRange(activities);
                modifyActivities.AddRange(beReminderTask.Activities.Where(target => target.IsChanged).OrderByDescending(target => target.Id));
                unchangedActivities.AddRange(beReminderTask.Activities.Where(target => target.Id != 0 && !target.IsChanged));
            });


            // メンバーレコード全件削除
            var memberBC = BCReminderFactory.Instance.CreateBCReminderTaskMemberInternal();
            var modifiedMembers = new List<BEReminderTaskMember>();
            // Ids are erased in slices of 100 with an In condition. For example, 250 ids make
            // three calls with 100, 100 and 50 ids; programs and checklist items below use the
            // same slicing.
            for (int index = 0; index < ids.Count; index += 100)
            {
                var memberCondition = new BEReminderTaskMemberCondition();
                memberCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                memberCondition.TaskIdOperator = WhereQueryOperator.In;

                var memberEraseResult = memberBC.BatchEraseByCondition_Internal(memberCondition);
                if (memberEraseResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "103", "メンバーの削除に失敗しました。");
                    result.InnerResult = memberEraseResult;

                    return result;
                }
            }

            if (createMembers.Count > 0)
            {
                var memberResult = memberBC.BatchCreate_Internal(createMembers);
                if (memberResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "101", "メンバーの作成に失敗しました。");
                    result.InnerResult = memberResult;

                    return result;
                }

                modifiedMembers.AddRange(memberResult.Target);
            }


            // 対象処理レコード全件削除
            var programBC = BCReminderFactory.Instance.CreateBCReminderTaskProgramInternal();
            var modifiedPrograms = new List<BEReminderTaskProgram>();
            for (int index = 0; index < ids.Count; index += 100)
            {
                var programCondition = new BEReminderTaskProgramCondition();
                programCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                programCondition.TaskIdOperator = WhereQueryOperator.In;

                var programResult = BCReminderFactory.Instance.CreateBCReminderTaskProgramInternal().BatchEraseByCondition_Internal(programCondition);
                if (programResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "203", "対象処理の削除に失敗しました。");
                    result.InnerResult = programResult;

                    return result;
                }
            }

            if (createPrograms.Count > 0)
            {
                var programResult = programBC.BatchCreate_Internal(createPrograms);
                if (programResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "201", "対象処理の作成に失敗しました。");
                    result.InnerResult = programResult;

                    return result;
                }

                modifiedPrograms.AddRange(programResult.Target);
            }


            // チェックリストレコード全件削除
            var checkListBC = BCReminderFactory.Instance.CreateBCReminderCheckListItemInternal();
            var modifiedCheckList = new List<BEReminderCheckListItem>();
            for (int index = 0; index < ids.Count; index += 100)
            {
                var checkListCondition = new BEReminderCheckListItemCondition();
                checkListCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                checkListCondition.TaskIdOperator = WhereQueryOperator.In;

                var checkListResult = BCReminderFactory.Instance.CreateBCReminderCheckListItemInternal().BatchEraseByCondition_Internal(checkListCondition);
                if (checkListResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "303", "チェックリストの削除に失敗しました。");
                    result.InnerResult = checkListResult;

                    return result;
                }
            }

            if (createCheckListItems.Count > 0)
            {
                var checkListResult = checkListBC.BatchCreate_Internal(createCheckListItems);
                if (checkListResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "301", "チェックリストの作成に失敗しました。");
                    result.InnerResult = checkListResult;

                    return result;
                }

                modifiedCheckList.AddRange(checkListResult.Target);
            }


            // アクティビティレコード登録
            var modifiedActivities = new List<BEReminderActivity>();
            var activityBC = BCReminderFactory.Instance.CreateBCReminderActivityInternal();
            if (createActivities.Count > 0)
            {
                var activityResult = activityBC.BatchCreate_Internal(createActivities);
                if (activityResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "401", "アクティビティの作成に失敗しました。");
                    result.InnerResult = activityResult;

                    return result;
                }

                modifiedActivities.AddRange(activityResult.Target);
            }

            if (modifyActivities.Count > 0)
            {
                var activityResult = activityBC.BatchModify_Internal(modifyActivities);
                if (activityResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "402", "アクティビティの修正に失敗しました。");
                    result.InnerResult = activityResult;

                    return result;
                }

                modifiedActivities.AddRange(activityResult.Target);
            }
            // Untouched and written activities are joined lazily, and the query is enumerated
            // separately for each task in the loop below.
            var allActivities = unchangedActivities.Concat(modifiedActivities);


            // 結果格納
            targetTasks.ForEach(beReminderTask =>
            {
                // Only written tasks get their lists replaced, regrouped by TaskId as after batch
                // creation.
                beReminderTask.Members = modifiedMembers.FindAll(target => target.TaskId == beReminderTask.Id);

                beReminderTask.Programs = modifiedPrograms.FindAll(target => target.TaskId == beReminderTask.Id);

                beReminderTask.CheckList = modifiedCheckList.FindAll(target => target.TaskId == beReminderTask.Id);

                beReminderTask.Activities = allActivities
                        .Where(target => target.TaskId == beReminderTask.Id)
                        .OrderByDescending(target => target.CreateTime)
                        .ThenByDescending(target => target.Id)
                        .ToList();
            });


            method.Unlock();


            return result;
        }

        /// <summary>
        /// BEReminderTask情報を削除する。
        /// </summary>
        /// <param name="beReminderTask">削除する情報</param>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + MethodCode_Erase + ExpErrCode)]
        public virtual BusinessResult Erase(BEReminderTask beReminderTask)
        {
            // Erase is a soft delete. The row is updated to Completed with ScheduleId cleared, a
            // "task deleted" activity is recorded, and the schedule the task belonged to may then
            // be erased.
            var result = new BusinessResult();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_Erase;

            method.Target = beReminderTask;


            method.Constraints.Add(new ExceptionConstraintNotNull());
            method.Constraints.Add(new ExceptionConstraintSpec());

            method.Constraints.Add(new ConstraintBeginLock());
            method.Constraints.Add(new ConstraintExist());
            method.Constraints.Add(new ConstraintUpdate());

            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("Reminder_Global_Task");

            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }


            // タスクを完了済みにする
            var backUpTask = beReminderTask.Clone();
            // The clone above keeps the original ScheduleId and CurrentMember for the schedule
            // step, because the entity itself is changed before method.Modify.
            beReminderTask.Status = ReminderTaskStatus.Completed;
            beReminderTask.ScheduleId = 0;
            try
            {
                method.Modify();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == "PK_ReminderTask")
                {
                    method.SetConstraintError(new ConstraintUnique("001", string.Format("ID '{0}' は既に登録されています。", beReminderTask.Id)));
                    return result;
                }

                throw;
            }


            // アクティビティレコード作成
            var activities = new List<BEReminderActivity>();
            // CreateActivity(task, null, ...) takes its deletion branch. As the only entry, it
            // receives the task's highest Number plus one, for example 6 when the task's
            // activities reach 5.
            activities.Add(CreateActivity(beReminderTask, null, context.LogOnUserId));
            int number = this.GetMaxActivityNumber(beReminderTask) + 1;
            activities.ForEach(activity =>
            {
                if (activity.Number == 0)
                    activity.Number = number++;
            });

            var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().BatchCreate_Internal(activities);
            if (activityResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "401", "アクティビティの作成に失敗しました。");
                result.InnerResult = activityResult;

                return result;
            }


            // スケジュールを削除する
            if (this.EraseScheduleIfNeed && backUpTask.ScheduleId > 0)
            {
                // Runs only when EraseScheduleIfNeed is true and the original ScheduleId is
                // positive. The schedule is looked up by that Id with HasAvailableTask false and
                // an update lock, and if none comes back the step is skipped without error.
                var scheduleBC = BCReminderFactory.Instance.CreateBCReminderScheduleInternal();

                var scheduleCondition = new BEReminderScheduleCondition();
                scheduleCondition.Id = backUpTask.ScheduleId;
                scheduleCondition.HasAvailableTask = false;
                scheduleCondition.WithUpdateLock = true;
                var scheduelResult = scheduleBC.Find(scheduleCondition);
                // A failed lookup returns suffix 505 after the task has already been marked
                // completed and its activity written.
                if (scheduelResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "505", "スケジュールの取得に失敗しました。");
                    result.InnerResult = scheduelResult;

                    return result;
                }

                var schedule = scheduelResult.Target.FirstOrDefault();
                if (schedule != null)
                {
                    // Before erasing, the schedule is given the erased task's Id and its
                    // CurrentMember from the copy taken before the update.
                    schedule.DefaultTaskId = backUpTask.Id;
                    schedule.CurrentMember = backUpTask.CurrentMember;
                    var eraseResult = scheduleBC.Erase(schedule);
                    if (eraseResult.Status != BusinessStatus.OK)
                    {
                        result.SetErrorInfo(method.MethodCode + "503", "スケジュールの削除に失敗しました。");
                        result.InnerResult = eraseResult;
            
                        return result;
                    }
                }
            }


            method.Unlock();


            return result;
        }

        /// <summary>
        /// BEReminderTask情報を削除する。
        /// </summary>
        /// <param name="beReminderTasks">削除する情報</param>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + MethodCode_BatchErase + ExpErrCode)]
        public virtual BusinessResult BatchErase(List<BEReminderTask> beReminderTasks)
        {
            // Batch form of Erase. All tasks are marked Completed and unscheduled in one
            // BatchModify, each gets a "deleted" activity, and schedules linked to any of them may
            // be erased together.
            var result = new BusinessResult();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_BatchErase;

            method.Targets = beReminderTasks;


            method.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderTask>());
            method.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderTask>());

            method.Constraints.Add(new ConstraintCollectionBeginLock<BEReminderTask>());
            method.Constraints.Add(new ConstraintCollectionExist<BEReminderTask>());
            method.Constraints.Add(new ConstraintCollectionUpdate<BEReminderTask>());

            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("Reminder_Global_Task");

            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }


            // Built before the reset below so that it captures the original ScheduleId, with
            // clones of scheduled tasks grouped by that Id. For example, tasks 7 and 9 on schedule
            // 3 give key 3 with both clones, and schedule 3 later gets DefaultTaskId 7, the first
            // in input order.
            var taskGroupDictionary = beReminderTasks
                    .Where(task => task.ScheduleId > 0)
                    .Select(task => task.Clone())
                    .GroupBy(task => task.ScheduleId)
                    .ToDictionary(grouping => grouping.Key);

            beReminderTasks.ForEach(beReminderTask =>
            {
                // タスクを完了済みにする
                beReminderTask.Status = ReminderTaskStatus.Completed;
                beReminderTask.ScheduleId = 0;
            });
            try
            {
                method.BatchModify();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                if (ex.Constraint == "PK_ReminderTask")
                {
                    method.SetConstraintError(new ConstraintUnique("001", "IDが重複しています。"));
                    return result;
                }

                throw;
            }


            beReminderTasks.ForEach(beReminderTask =>
            {
                // The deletion entry is added to each task's own Activities list, so the caller's
                // objects change. The numbering loop below then picks it up as an Id 0 activity.
                beReminderTask.Activities.Add(CreateActivity(beReminderTask, null, context.LogOnUserId));
            });

            var createActivities = new List<BEReminderActivity>();
            foreach (var beReminderTask in beReminderTasks)
            {
                var activities = beReminderTask.Activities.Where(activity => activity.Id == 0).OrderBy(activity => activity.CreateTime).ToList();
                // Numbering is per task, from that task's maximum, and all tasks' new activities
                // are then inserted in one call.
                int number = this.GetMaxActivityNumber(beReminderTask) + 1;
                activities.ForEach(activity =>
                {
                    if (activity.Number == 0)
                        activity.Number = number++;
                });

                createActivities.AddRange(activities);
            }

            var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().BatchCreate_Internal(createActivities);
            if (activityResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "401", "アクティビティの作成に失敗しました。");
                result.InnerResult = activityResult;

                return result;
            }

            if (this.EraseScheduleIfNeed && taskGroupDictionary.Keys.Count > 0)
            {
                var scheduleBC = BCReminderFactory.Instance.CreateBCReminderScheduleInternal();
                // The lookup condition carries no Id, only HasAvailableTask false and an update
                // lock. The returned schedules are reduced in memory to those whose Id is a key of
                // taskGroupDictionary.
                var scheduleCondition = new BEReminderScheduleCondition();
                scheduleCondition.HasAvailableTask = false;
                scheduleCondition.WithUpdateLock = true;
                var scheduelResult = scheduleBC.Find(scheduleCondition);
                if (scheduelResult.Status != BusinessStatus.OK)
                {
                    result.SetErrorInfo(method.MethodCode + "505", "スケジュールの取得に失敗しました。");
                    result.InnerResult = scheduelResult;

                    return result;
                }

                var schedules = scheduelResult.Target.Where(schedule => taskGroupDictionary.ContainsKey(schedule.Id)).ToList();
                if (schedules.Count > 0)
                {
                    schedules.ForEach(schedule => 
                    {
                        var task = taskGroupDictionary[schedule.Id].FirstOrDefault();
                        if (task != null)
                        {
                            schedule.DefaultTaskId = task.Id;
                            schedule.CurrentMember = task.CurrentMember;
                        }
                    });
                    
                    // All matching schedules are erased in one call, each after receiving the Id
                    // and CurrentMember of the first task grouped under it.
                    var eraseResult = scheduleBC.BatchErase(schedules);
                    if (eraseResult.Status != BusinessStatus.OK)
                    {
                        result.SetErrorInfo(method.MethodCode + "503", "スケジュールの削除に失敗しました。");
                        result.InnerResult = eraseResult;
            
                        return result;
                    }
                }
            }


            method.Unlock();


            return result;
        }

        /// <summary>
        /// BEReminderTask情報を物理削除する。
        /// </summary>
        /// <param name="condition">削除条件</param>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + MethodCode_ErasePhisical + ExpErrCode)]
        public virtual BusinessResult ErasePhysical(BEReminderTaskEraseCondition condition)
        {
            // Physically erases tasks that match an erase condition, then records one activity
            // that sets no TaskId and describes the deletion.
            var result = new BusinessResult();

            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_ErasePhisical;

            method.EraseCondition = condition;


            method.Constraints.Add(new ExceptionConstraintConditionNotNull());
            method.Constraints.Add(new ExceptionConstraintConditionSpec());

            #endregion


            // トランザクション制御
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            SyncronizeProcess("Reminder_Global_Task");

            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }


            method.ErasePhisical();


            // アクティビティレコード作成
            var activity = new BEReminderActivity();
            activity.SystemUserId = context.LogOnUserId;

            activity.ActivityType = ReminderActivityType.Execution;
            // The caption names the user through GetActivityUserName with the condition's
            // SystemUserName. The text shows DeleteDate as four-digit year, month and day
            // separated by slashes, formatted with the invariant culture regardless of server
            // settings.
            activity.Caption = string.Empty + BEReminderTask.GetActivityUserName(context.LogOnUserId, condition.SystemUserName) + " さんが過去データを削除しました。";
            activity.Text = "削除日 [" + condition.DeleteDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture) + "]";

            // Goes through the public Create of the activity component rather than
            // BatchCreate_Internal, and no Number is assigned.
            var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().Create(activity);
            if (activityResult.Status != BusinessStatus.OK)
            {
                result.SetErrorInfo(method.MethodCode + "401", "アクティビティの作成に失敗しました。");
                result.InnerResult = activityResult;

                return result;
            }


            return result;
        }

        #endregion

        #region 取得(コレクション)

        /// <summary>
        /// BEReminderTaskの一覧を取得する。
        /// </summary>
        /// <param name="condition">取得条件</param>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + MethodCode_Find + ExpErrCode)]
        public virtual BusinessEntityResult<List<BEReminderTask>> Find(BEReminderTaskCondition condition)
        {
            // Read-only: opens the session without a transaction and skips SyncronizeProcess. For
            // a non-empty result, each child type is loaded for all task Ids in slices of 100,
            // grouped by TaskId with a fixed sort and assigned to the tasks. A task with no rows
            // of a type keeps the list it came back with.
            var context = CallContextAccessor.GetBPContext();

            var result = new BusinessEntityResult<List<BEReminderTask>>();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_Find;

            method.Condition = condition;


            method.Constraints.Add(new ExceptionConstraintConditionNotNull());
            method.Constraints.Add(new ExceptionConstraintConditionSpec());

            #endregion


            //トランザクション制御
            this.OpenSystemSession(SessionBehavior.OpenIfNot);


            // 整合性制約チェック
            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
                return result;


            // リマインダータスクレコード抽出
            result.Target = method.Find();


            // リマインダータスクレコード数が 0:取得件数なし
            if (0 < result.Target.Count)
            {
                // タスクのIDのリスト
                var ids = result.Target.Select(beReminderTask => beReminderTask.Id).ToList();


                // メンバー取得
                var members = new List<BEReminderTaskMember>();
                // A failure in any slice returns at once, with the loaded tasks in Target but no
                // child lists assigned.
                for (int index = 0; index < ids.Count; index += 100)
                {
                    var memberCondition = new BEReminderTaskMemberCondition();
                    memberCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                    memberCondition.TaskIdOperator = WhereQueryOperator.In;

                    var memberResult = BCReminderFactory.Instance.CreateBCReminderTaskMemberInternal().Find_Internal(memberCondition);
                    if (memberResult.Status != BusinessStatus.OK)
                    {
                        result.SetErrorInfo(method.MethodCode + "105", "メンバーの取得に失敗しました。");
                        result.InnerResult = memberResult;

                        return result;
                    }

                    members.AddRange(memberResult.Target);
                }
                // Members are sorted by SystemUserName within each task.
                var membersDictionary = members.GroupBy(member => member.TaskId)
                    .ToDictionary(grouping => grouping.Key, grouping => grouping.OrderBy(member => member.SystemUserName).ToList());


                // 対象処理取得
                var programs = new List<BEReminderTaskProgram>();
                for (int index = 0; index < ids.Count; index += 100)
                {
                    var programCondition = new BEReminderTaskProgramCondition();
                    programCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                    programCondition.TaskIdOperator = WhereQueryOperator.In;

                    var programResult = BCReminderFactory.Instance.CreateBCReminderTaskProgramInternal().Find_Internal(programCondition);
                    if (programResult.Status != BusinessStatus.OK)
                    {
                        result.SetErrorInfo(method.MethodCode + "205", "対象処理の取得に失敗しました。");
                        result.InnerResult = programResult;

                        return result;
                    }

                    programs.AddRange(programResult.Target);
                }
                // Programs are sorted by AppName, then by ProgramName.
                var programsDictionary = programs.GroupBy(program => program.TaskId)
                    .ToDictionary(grouping => grouping.Key, grouping => grouping.OrderBy(program => program.AppName).ThenBy(program => program.ProgramName).ToList());


                // チェックリスト取得
                var checkList = new List<BEReminderCheckListItem>();
                for (int index = 0; index < ids.Count; index += 100)
                {
                    var checkListCondition = new BEReminderCheckListItemCondition();
                    checkListCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                    checkListCondition.TaskIdOperator = WhereQueryOperator.In;

                    var checkListResult = BCReminderFactory.Instance.CreateBCReminderCheckListItemInternal().Find_Internal(checkListCondition);
                    if (checkListResult.Status != BusinessStatus.OK)
                    {
                        result.SetErrorInfo(method.MethodCode + "305", "チェックリストの取得に失敗しました。");
                        result.InnerResult = checkListResult;

                        return result;
                    }

                    checkList.AddRange(checkListResult.Target);
                }
                // Checklist items are sorted by their Number.
                var checkListDictionary = checkList.GroupBy(listItem => listItem.TaskId)
                    .ToDictionary(grouping => grouping.Key, grouping => grouping.OrderBy(item => item.Number).ToList());


                // 添付取得
                var files = new List<BEReminderTaskFile>();
                for (int index = 0; index < ids.Count; index += 100)
                {
                    var fileCondition = new BEReminderTaskFileCondition();
                    fileCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                    fileCondition.TaskIdOperator = WhereQueryOperator.In;

                    // The caller's WithFileData is passed on for every slice, so file contents are
                    // loaded only when the caller asks for them.
                    fileCondition.WithFileData = condition.WithFileData;

                    // Attachments are read through the public Find; the other child types use
                    // Find_Internal.
                    var fileResult = BCReminderFactory.Instance.CreateBCReminderTaskFileInternal().Find(fileCondition);
                    if (fileResult.Status != BusinessStatus.OK)
                    {
                        result.SetErrorInfo(method.MethodCode + "605", "添付書類の取得に失敗しました。");
                        result.InnerResult = fileResult;

                        return result;
                    }

                    files.AddRange(fileResult.Target);
                }
                var filesDictionary = files.GroupBy(file => file.TaskId)
                    .ToDictionary(grouping => grouping.Key, grouping => grouping.OrderBy(file => file.CreateTime).ToList());


                // アクティビティ取得
                var activities = new List<BEReminderActivity>();
                for (int index = 0; index < ids.Count; index += 100)
                {
                    var activityCondition = new BEReminderActivityCondition();
                    activityCondition.TaskIdCollection = ids.Skip(index).Take(100).ToList();
                    activityCondition.TaskIdOperator = WhereQueryOperator.In;

                    // Outside export, activities numbered 1 are left out by the query. Create
                    // always numbers its creation entry 1, and batch creation and import do so
                    // when the task had no numbered activities.
                    if (!condition.IsExport)
                    {
                        // 旧タスクの作成履歴を除く
                        activityCondition.Number = 1;
                        activityCondition.NumberOperator = WhereQueryOperator.NotEqual;
                    }

                    var activityResult = BCReminderFactory.Instance.CreateBCReminderActivityInternal().Find(activityCondition);
                    if (activityResult.Status != BusinessStatus.OK)
                    {
                        result.SetErrorInfo(method.MethodCode + "405", "アクティビティの取得に失敗しました。");
                        result.InnerResult = activityResult;

                        return result;
                    }

                    activities.AddRange(activityResult.Target);
                }
                // Activities are sorted newest first by CreateTime, then by descending Id, the
                // same order the write methods return.
                var activitiesDictionary = activities.GroupBy(activity => activity.TaskId)
                    .ToDictionary(grouping => grouping.Key, grouping =>
                        grouping.OrderByDescending(activity => activity.CreateTime).ThenByDescending(activity => activity.Id).ToList());


                // 子コレクションをセットする
                result.Target.ForEach(task =>
                {
                    if (membersDictionary.ContainsKey(task.Id))
                    {
                        task.Members = membersDictionary[task.Id];
                        // CurrentMember is set only when the task has member rows, to the member
                        // matching the logged-on user or null.
                        task.CurrentMember = task.Members.Find(member => member.SystemUserId == context.LogOnUserId);
                    }

                    if (programsDictionary.ContainsKey(task.Id))
                    {
                        task.Programs = programsDictionary[task.Id];
                    }

                    if (checkListDictionary.ContainsKey(task.Id))
                    {
                        task.CheckList = checkListDictionary[task.Id];
                    }

                    if (filesDictionary.ContainsKey(task.Id))
                    {
                        task.Files = filesDictionary[task.Id];
                    }

                    if (activitiesDictionary.ContainsKey(task.Id))
                    {
                        task.Activities = activitiesDictionary[task.Id];
                    }
                });
            }


            return result;
        }

        /// <summary>
        /// BEReminderTaskの一覧を取得する。
        /// </summary>
        /// <param name="condition">取得条件</param>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + MethodCode_FindIdList + ExpErrCode)]
        public virtual BusinessEntityResult<List<int>> FindIdList(BEReminderTaskCondition condition)
        {
            // Same validation and read-only session as Find, but it returns only the matching task
            // Ids and loads no children.
            var result = new BusinessEntityResult<List<int>>();
            var context = CallContextAccessor.GetBPContext();
            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_FindIdList;

            method.Condition = condition;


            method.Constraints.Add(new ExceptionConstraintConditionNotNull());
            method.Constraints.Add(new ExceptionConstraintConditionSpec());

            #endregion


            //トランザクション制御
            this.OpenSystemSession(SessionBehavior.OpenIfNot);


            // 整合性制約チェック
            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
                return result;


            // リマインダータスクレコード抽出
            result.Target = method.FindIdList();


            return result;
        }

        #endregion

        #region 取得(単体)

        /// <summary>
        /// BEReminderTaskの情報を取得する。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="forUpdate">更新使用の指定</param>
        [MethodException(ExceptionVerbType.Get, ErrCode = Code + MethodCode_Get + ExpErrCode)]
        public virtual BusinessEntityWithLockResult<BEReminderTask> Get(int id, bool forUpdate)
        {
            // Reads one task by Id. With forUpdate, a lock constraint is added and a transaction
            // is begun; otherwise the session has no transaction.
            var result = new BusinessEntityWithLockResult<BEReminderTask>();

            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.TargetId = id;

            method.MethodCode = MethodCode_Get;


            if (forUpdate)
            {
                method.Constraints.Add(new ConstraintBeginLock());
            }

            method.Constraints.Add(new ConstraintExist(false));


            #endregion


            //トランザクション制御
            this.OpenSystemSession(SessionBehavior.OpenIfNot, forUpdate ? TransactionBehavior.Begin : TransactionBehavior.None);


            // 整合性制約チェック
            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
                return result;


            // Target is method.Source as left by the constraint checks, and ExclusiveRecord is
            // returned alongside it. No child lists are loaded here, unlike Find.
            result.Target = method.Source;
            result.ExclusiveRecord = method.ExclusiveRecord;


            return result;

        }


        /// <summary>
        /// リマインダータスクの排他レコードの条件に対するロックを行う処理 (ビジネスコンポーネント間用)
        /// </summary>
        /// <param name="beReminderTaskBatchLockCondition">リマインダータスクの排他レコードの一括ロック条件</param>
        [MethodException(ExceptionVerbType.Get, ErrCode = Code + MethodCode_BatchLock + ExpErrCode)]
        public virtual ReminderTaskBatchLockResult BatchLock(BEReminderTaskBatchLockCondition beReminderTaskBatchLockCondition)
        {
            // Locks a set of tasks inside a transaction. AllowConflict is copied from the
            // condition before the checks run, and the result returns the sources plus the locked
            // and exclusive records gathered by them. Here context is the method context, not the
            // call context used elsewhere.
            var result = new ReminderTaskBatchLockResult();
            var context = new BCReminderTaskMethodContext(result);

            #region 基本設定
            context.MethodCode = MethodCode_BatchLock;
            context.AllowConflict = beReminderTaskBatchLockCondition.AllowConflict;
            context.Targets = beReminderTaskBatchLockCondition.Targets;

            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReminderTask>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReminderTask>());
            context.Constraints.Add(new ConstraintCollectionBeginLock<BEReminderTask>());
            context.Constraints.Add(new ConstraintCollectionExist<BEReminderTask>(false));
            #endregion

            // トランザクション制御
            this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            if (context.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return result;
            }

            #region 結果格納
            result.Target = context.Sources;
            result.LockedRecords = context.LockedRecords;
            result.ExclusiveRecords = context.ExclusiveRecords;
            #endregion

            return result;
        }

        #endregion

        #region 取得(その他)

        /// <summary>
        /// 条件に指定した内容で、リマインダータスクレコードの件数を取得する。
        /// </summary>
        /// <param name="condition">取得条件</param>
        /// <returns>リマインダータスクレコードの件数</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + MethodCode_GetCount + ExpErrCode)]
        public virtual BusinessIntResult GetCount(BEReminderTaskCondition condition)
        {
            var context = CallContextAccessor.GetBPContext();
            var result = new BusinessIntResult();

            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_GetCount;

            method.Condition = condition;


            method.Constraints.Add(new ExceptionConstraintConditionNotNull());
            method.Constraints.Add(new ExceptionConstraintConditionSpec());

            #endregion


            //トランザクション制御
            this.OpenSystemSession(SessionBehavior.OpenIfNot);


            // 整合性制約チェック
            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
                return result;


            // 取得
            result.BusinessValue = method.GetCount();


            return result;
        }

        #endregion

        #region ロック

        /// <summary>
        /// リマインダータスクの排他レコードのロックを解除する。
        /// </summary>
        /// <param name="id">ID</param>
        [MethodException(ExceptionVerbType.Unlock, ErrCode = Code + MethodCode_Unlock + ExpErrCode)]
        public virtual BusinessResult Unlock(int id)
        {
            // No constraints are registered. The BIExclusiveRecordResult is returned only if
            // CheckConstraints still reports ERROR; otherwise method.Unlock(id) supplies the
            // result.
            var result = new BIExclusiveRecordResult();

            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_Unlock;
            #endregion


            //トランザクション制御
            this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);


            // 整合性制約チェック
            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
                return result;


            return method.Unlock(id);
        }

        /// <summary>
        /// リマインダータスクの排他レコードの一括ロック解除を行う処理。
        /// </summary>
        /// <param name="beExclusiveRecords">リマインダータスクの排他レコードのコレクション</param>
        [MethodException(ExceptionVerbType.Unlock, ErrCode = Code + MethodCode_BatchUnlock + ExpErrCode)]
        public virtual BusinessResult BatchUnlock(List<BEExclusiveRecord> beExclusiveRecords)
        {
            // Like Unlock, but every given exclusive record is handed to method.BatchUnlock, whose
            // result is returned.
            var result = new BusinessResult();

            var method = new BCReminderTaskMethodContext(result);

            #region 基本設定
            method.MethodCode = MethodCode_BatchUnlock;
            #endregion


            //トランザクション制御
            this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);


            // 整合性制約チェック
            if (method.CheckConstraints().Status == BusinessStatus.ERROR)
                return result;


            return method.BatchUnlock(beExclusiveRecords);
        }

        #endregion

        #region 登録(インポート用)

        /// <summary>
        /// インポート用。BusinessEntity情報を作成する。
        /// </summary>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + MethodCode_Import + ExpErrCode)]
        public virtual BusinessEntityResult<List<BEReminderTask>> Import(List<BEReminderTask> beReminderTasks)
        {
            // Reuses batch creation with isImport set. The creation activity therefore says the
            // task was imported, carries no change text, and imported activity numbers are kept.
            // The callback zeroes every task Id and activity Id after validation, so rows are
            // inserted as new and every activity counts as new.
            return this.BatchCreateCore(beReminderTasks, MethodCode_Import, true, () =>
            {
                beReminderTasks.ForEach(task =>
                {
                    task.Id = 0;
                    task.Activities?.ForEach(activity =>
                    {
                        activity.Id = 0;
                    });
                });
            });
        }
        #endregion

        #region アクティビティ

        /// <summary>
        /// アクティビティを生成する
        /// </summary>
        /// <param name="source">元のタスクのデータ。新規の場合は null </param>
        /// <param name="target">変更後のタスクのデータ。削除の場合は null</param>
        internal static BEReminderActivity CreateActivity(BEReminderTask source, BEReminderTask target, string userId, bool isImport = false)
        {
            // The branch depends on which argument is null: no source means creation, no target
            // means deletion, and both present means modification. At least one must be non-null,
            // because the creation branch reads target. Each branch records userId, the Execution
            // type and IsCurrentUser true, with a caption built from GetCurrentUserName of the
            // given task.
            var activity = new BEReminderActivity();

            // 新規作成
            if (source == null)
            {
                activity.TaskId = target.Id;
                activity.TaskName = target.Name;
                activity.SystemUserId = userId;
                activity.ActivityType = ReminderActivityType.Execution;

                if (isImport)
                {
                    // An import caption gets no Text, so no change lines are listed for imported
                    // tasks.
                    activity.Caption = target.GetCurrentUserName(userId) + " さんがタスクをインポートしました。";
                }
                else
                {
                    activity.Caption = target.GetCurrentUserName(userId) + " さんがタスクを作成しました。";
                    activity.Text = CreateChangeText(target);
                }

                activity.IsCurrentUser = true;

                return activity;
            }

            // 削除
            if (target == null)
            {
                activity.TaskId = source.Id;
                activity.TaskName = source.Name;
                activity.SystemUserId = userId;
                activity.ActivityType = ReminderActivityType.Execution;
                activity.Caption = source.GetCurrentUserName(userId) + " さんがタスクを削除しました。";

                activity.IsCurrentUser = true;

                return activity;
            }

            // 更新
            activity.TaskId = target.Id;
            activity.TaskName = target.Name;
            activity.SystemUserId = userId;
            activity.ActivityType = ReminderActivityType.Execution;
            activity.Caption = target.GetCurrentUserName(userId) + " さんがタスクを修正しました。";
            // Text lists the differences. When there are none it is the empty string, which
            // BatchModifyCore tests together with IgnoreUnchangedTask.
            activity.Text = CreateChangeText(source, target);

            activity.IsCurrentUser = true;

            return activity;
        }

        /// <summary>
        /// 新規作成時の変更内容のテキストを作る
        /// </summary>
        private static string CreateChangeText(BEReminderTask target)
        {
            // Builds one line per member, program, checklist item and attachment, plus a status
            // line for each checklist item not in NotReviewed and one count line for new comments.
            // Lines are joined with Environment.NewLine. For example, two members and one file
            // give three lines, and a task with no children or comments gives the empty string.
            var changes = new List<string>(); // 変更点

            foreach (var member in target.Members)
            {
                changes.Add("・メンバー [" + member.SystemUserName + "] を追加");
            }

            foreach (var program in target.Programs)
            {
                changes.Add("・処理 [" + program.AppName + " - " + program.ProgramName + "] を追加");
            }

            foreach (var item in target.CheckList)
            {
                changes.Add("・作業 [" + item.Text + "] を追加");
                if (item.Status != ReminderCheckListItemStatus.NotReviewed)
                {
                    changes.Add("・作業 [" + item.Text + "] の状態を [" + TORMETO.BaseFramework.Tool.GetEnumFieldText(item.Status) + "] に変更");
                }
            }

            foreach (var file in target.Files)
            {
                changes.Add("・添付書類 [" + file.FileName + "] を追加");
            }

            // New comments are Comment activities with Id 0 and no history. Ones with history are
            // counted as edits, but only in the modification overload.
            var comments = target.Activities.FindAll(activity =>
                activity.Id == 0 &&
                activity.ActivityType == ReminderActivityType.Comment &&
                !activity.HasHistory);
            if (0 < comments.Count)
                changes.Add(string.Format("・コメントを{0}件追加", comments.Count));

            return string.Join(Environment.NewLine, changes.ToArray());
        }

        /// <summary>
        /// 修正時の変更内容のテキストを作る
        /// </summary>
        private static string CreateChangeText(BEReminderTask source, BEReminderTask target)
        {
            // Compares the task before and after. Scalar fields are compared by inequality, and
            // collections go through Except with the item comparers in both directions to list
            // additions and removals. Per-item status details match members by SystemUserId and
            // checklist items by Text.
            var changes = new List<string>(); // 変更点

            if (source.Status != target.Status)
                changes.Add("・状態を [" + TORMETO.BaseFramework.Tool.GetEnumFieldText(target.Status) + "] に変更");

            if (source.Name != target.Name)
                changes.Add("・タスク名を変更");

            if (source.Message != target.Message)
                changes.Add("・本文を変更");

            if (source.StartDate != target.StartDate)
                changes.Add("・開始日を変更");

            if (source.DueDate != target.DueDate)
                changes.Add("・期限を変更");

            var memberComparer = new MemberComparer();
            // Except yields target members with no equal in source under MemberComparer and also
            // drops duplicates among them, so a member listed twice produces one line.
            foreach (var member in target.Members.Except(source.Members, memberComparer))
            {
                changes.Add("・メンバー [" + member.SystemUserName + "] を追加");
            }
            foreach (var member in source.Members.Except(target.Members, memberComparer))
            {
                changes.Add("・メンバー [" + member.SystemUserName + "] を削除");
            }
            // Status and notice-date changes are reported only for members present in both
            // versions, matched by SystemUserId. The date is written as yyyy/MM/dd in the
            // invariant culture.
            foreach (var targetMember in target.Members)
            {
                var sourceMember = source.Members.Find(member => member.SystemUserId == targetMember.SystemUserId);
                if (sourceMember != null)
                {
                    if (sourceMember.Status != targetMember.Status)
                        changes.Add("・メンバー [" + targetMember.SystemUserName + "] の状態を [" + TORMETO.BaseFramework.Tool.GetEnumFieldText(targetMember.Status) + "] に変更");

                    if (sourceMember.NoticeTime != targetMember.NoticeTime)
                        changes.Add("・メンバー [" + targetMember.SystemUserName + "] の通知日を [" + targetMember.NoticeTime.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture) + "] に変更");
                }
            }

            var programComparer = new ProgramComparer();
            foreach (var program in target.Programs.Except(source.Programs, programComparer))
            {
                changes.Add("・処理 [" + program.AppName + " - " + program.ProgramName + "] を追加");
            }
            foreach (var program in source.Programs.Except(target.Programs, programComparer))
            {
                changes.Add("・処理 [" + program.AppName + " - " + program.ProgramName + "] を削除");
            }

            var checkListComparer = new CheckListItemComparer();
            foreach (var item in target.CheckList.Except(source.CheckList, checkListComparer))
            {
                changes.Add("・作業 [" + item.Text + "] を追加");
            }
            foreach (var item in source.CheckList.Except(target.CheckList, checkListComparer))
            {
                changes.Add("・作業 [" + item.Text + "] を削除");
            }
            foreach (var targetItem in target.CheckList)
            {
                // An item whose Text is absent from the source is treated as newly added. It gets
                // a status line only if its status is not NotReviewed, the same rule as at
                // creation.
                var sourceItem = source.CheckList.Find(item => item.Text == targetItem.Text);
                if (sourceItem == null)
                {
                    if (targetItem.Status != ReminderCheckListItemStatus.NotReviewed)
                        changes.Add("・作業 [" + targetItem.Text + "] の状態を [" + TORMETO.BaseFramework.Tool.GetEnumFieldText(targetItem.Status) + "] に変更");
                }
                else if (sourceItem.Status != targetItem.Status)
                {
                    changes.Add("・作業 [" + targetItem.Text + "] の状態を [" + TORMETO.BaseFramework.Tool.GetEnumFieldText(targetItem.Status) + "] に変更");
                }
            }
            // Detects reordering: walks the old checklist in order and tracks where each item
            // landed in the new list; if an item lands before the previous one's position, the
            // order changed. Example: old [A,B,C], new [B,A,C] gives A→1, then B→0, and 0 < 1
            // reports a reorder. Items missing from the new list give -1 and are skipped, so the
            // tracked position is kept for the next item.
            var index = 0;
            foreach (var sourceItem in source.CheckList)
            {
                var targetIndex = target.CheckList.FindIndex(targetItem => targetItem.Text == sourceItem.Text);
                if (0 <= targetIndex && targetIndex < index)
                {
                    changes.Add("・チェックリストの並び順を変更");
                    break;
                }
                if (0 <= targetIndex)
                    index = targetIndex;
            }

            var fileComparer = new FileComparer();
            foreach (var file in target.Files.Except(source.Files, fileComparer))
            {
                changes.Add("・添付書類 [" + file.FileName + "] を追加");
            }
            foreach (var file in source.Files.Except(target.Files, fileComparer))
            {
                changes.Add("・添付書類 [" + file.FileName + "] を削除");
            }

            // Id 0 picks the entries added in this request. Comments without history count as
            // additions, comments with history as edits, and Execution entries with history as
            // deleted comments. For example, one new comment and two edited ones give an "added 1"
            // line and a "modified 2" line.
            var comments = target.Activities.FindAll(activity =>
                activity.Id == 0 &&
                activity.ActivityType == ReminderActivityType.Comment &&
                !activity.HasHistory);
            if (0 < comments.Count)
                changes.Add(string.Format("・コメントを{0}件追加", comments.Count));

            var updateComments = target.Activities.FindAll(activity =>
                activity.Id == 0 &&
                activity.ActivityType == ReminderActivityType.Comment &&
                activity.HasHistory);
            if (0 < updateComments.Count)
                changes.Add(string.Format("・コメントを{0}件修正", updateComments.Count));

            var deleteComments = target.Activities.FindAll(activity =>
                activity.Id == 0 &&
                activity.ActivityType == ReminderActivityType.Execution &&
                activity.HasHistory);
            if (0 < deleteComments.Count)
                changes.Add(string.Format("・コメントを{0}件削除", deleteComments.Count));

            return string.Join(Environment.NewLine, changes.ToArray());
        }

        /// <summary>
        /// 採番済のアクティビティのNumberの最大値を取得する
        /// </summary>
        private int GetMaxActivityNumber(BEReminderTask beReminderTask)
        {
            // An empty list yields 0, so numbering starts at 1. Otherwise Max covers every
            // activity, including unnumbered ones at 0, which never raise it. For example, numbers
            // 1, 2, 5 and 0 give 5, so the next entry is 6.
            if (beReminderTask.Activities.Count == 0)
            {
                return 0;
            }

            return beReminderTask.Activities.Max(activity => activity.Number);
        }

        #endregion
    }
}
