/*
 * Defines equality rules for reminder task entities and the method context that task operations
 * run through. The comparers decide identity for tasks, members, programs, checklist items and
 * files by key fields rather than by reference, so code comparing with them treats rows with
 * matching keys as one. BCReminderTaskMethodContext holds the target, source and condition for one
 * call, and forwards inserts, updates, deletes and queries to DAReminderTask. Its Retrieve method
 * assembles a full task by loading members, programs, checklist, files and activities through
 * other business components. Locks named by LockName, and those gathered in LockedRecords, are
 * released through its Unlock methods.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.Reminder.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// Two tasks are equal when their Id matches, and the hash uses the same Id so equal tasks land
    /// in the same bucket; both arguments must be non-null because Id is read directly.
    /// </summary>
    class TaskComparer : EqualityComparer<BEReminderTask>
    {
        public override bool Equals(BEReminderTask x, BEReminderTask y)
        {
            return x.Id == y.Id;
        }

        public override int GetHashCode(BEReminderTask obj)
        {
            return obj.Id.GetHashCode();
        }
    }

    /// <summary>
    /// Members are equal by SystemUserId alone, so the same user listed twice with other fields
    /// differing counts as one member.
    /// </summary>
    class MemberComparer : EqualityComparer<BEReminderTaskMember>
    {
        public override bool Equals(BEReminderTaskMember x, BEReminderTaskMember y)
        {
            return x.SystemUserId == y.SystemUserId;
        }

        public override int GetHashCode(BEReminderTaskMember obj)
        {
            return obj.SystemUserId.GetHashCode();
        }
    }

    /// <summary>
    /// Programs match only when AppId, ProgramId and DataAreaName all agree.
    /// </summary>
    class ProgramComparer : EqualityComparer<BEReminderTaskProgram>
    {
        public override bool Equals(BEReminderTaskProgram x, BEReminderTaskProgram y)
        {
            return x.AppId == y.AppId && x.ProgramId == y.ProgramId && x.DataAreaName == y.DataAreaName;
        }

        public override int GetHashCode(BEReminderTaskProgram obj)
        {
            // The hash joins the three keys into one string: AppId 3, ProgramId 7 and DataAreaName
            // "A" hash the string "3-7-A". Equal programs always build the same string, so equal
            // values get equal hashes.
            return string.Format("{0}-{1}-{2}", obj.AppId, obj.ProgramId, obj.DataAreaName).GetHashCode();
        }
    }

    /// <summary>
    /// Checklist items are equal by Text only, ignoring Number; the hash reads Text directly, so
    /// Text must be non-null when hashing.
    /// </summary>
    class CheckListItemComparer : EqualityComparer<BEReminderCheckListItem>
    {
        public override bool Equals(BEReminderCheckListItem x, BEReminderCheckListItem y)
        {
            return x.Text == y.Text;
        }

        public override int GetHashCode(BEReminderCheckListItem obj)
        {
            return obj.Text.GetHashCode();
        }
    }

    /// <summary>
    /// Files match on FileName plus both timestamps, so two rows with the same name but a different
    /// UpdateTime count as different files.
    /// </summary>
    class FileComparer : EqualityComparer<BEReminderTaskFile>
    {
        public override bool Equals(BEReminderTaskFile x, BEReminderTaskFile y)
        {
            return x.FileName == y.FileName && x.CreateTime == y.CreateTime && x.UpdateTime == y.UpdateTime;
        }

        public override int GetHashCode(BEReminderTaskFile obj)
        {
            return string.Format("{0}-{1}-{2}", obj.FileName, obj.CreateTime, obj.UpdateTime).GetHashCode();
        }
    }

    /// <summary>
    /// Per-call state for task operations: the base class holds Target, Source and Condition, while
    /// Targets, Sources and the lock lists live here. The data access and component fields are
    /// created once per instance, and m_Context is read at construction, so LogOnUserId is the one
    /// current when the context was built.
    /// </summary>
    internal class BCReminderTaskMethodContext : BCMasterMethodContext,
                                                 ICollectionMethodContext<BEReminderTask>,
                                                 ISupportBatchLock<BEReminderTask>,
                                                 ISupportRetrieveCollection<BEReminderTask>
    {
        private BPContext m_Context = CallContextAccessor.GetBPContext();
        private DAReminderTask m_DataAccess = DAReminderFactory.Instance.CreateDAReminderTask();
        private IBCReminderTask m_BCReminderTask = BCReminderFactory.Instance.CreateBCReminderTaskInternal();
        private IBCExclusiveRecord m_BCExclusiveRecord = BCCommonFactory.Instance.CreateBCExclusiveRecord();

        public BCReminderTaskMethodContext()
            : base()
        { }

        public BCReminderTaskMethodContext(BusinessResult result)
            : base(result)
        { }

        /// <summary>
        /// Starts as an empty list rather than null; Unlock() releases everything in it in one
        /// batch.
        /// </summary>
        public List<BEExclusiveRecord> LockedRecords { get; set; } = new List<BEExclusiveRecord>();

        public List<BEExclusiveRecord> ExclusiveRecords { get; set; } = new List<BEExclusiveRecord>();

        public override string EntityName
        {
            get { return "リマインダータスク"; }
        }

        public override string LockName
        {
            // Lock name used by Unlock(int) to build the exclusive record it releases.
            get { return "Reminder_Global_Task"; }
        }

        #region エンティティプロパティ

        public BEReminderTask Target
        {
            get { return (BEReminderTask)base.Target; }
            set { base.Target = value; }
        }

        public List<BEReminderTask> Targets
        {
            get;
            set;
        }

        public BEReminderTask Source
        {
            get { return (BEReminderTask)base.Source; }
            set { base.Source = value; }
        }

        public List<BEReminderTask> Sources
        {
            get;
            set;
        }

        public BEReminderTaskCondition Condition
        {
            get { return (BEReminderTaskCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// Shares base.Condition with Condition, so setting one replaces the other. Each getter
        /// uses a direct cast, so reading through the property whose type differs from the stored
        /// object throws InvalidCastException.
        /// </summary>
        public BEReminderTaskEraseCondition EraseCondition
        {
            get { return (BEReminderTaskEraseCondition)base.Condition; }
            set { base.Condition = value; }
        }

        public bool AllowConflict { get; set; }

        #endregion

        /// <summary>
        /// Builds a complete task for id and stores it in Source. It returns false, leaving Source
        /// unchanged, when the task is not found exactly once or when any child lookup ends with a
        /// status other than Normal. forUpdate sets the update lock only on the task row query, not
        /// on the child queries.
        /// </summary>
        public override bool Retrieve(int id, bool forUpdate)
        {
            // タスク本体
            var condition = new BEReminderTaskCondition
            {
                Id = id,
                Status = ReminderTaskStatus.NotErased,
                StatusOperator = WhereQueryOperator.Less,
                WithUpdateLock = forUpdate,
            };
            // StatusOperator Less with NotErased keeps only tasks whose status is below NotErased.
            var tasks = m_DataAccess.Select(condition);
            // Zero rows and more than one row both count as failure.
            if (tasks.Count != 1)
                return false;
            var task = tasks.First();

            // メンバー
            var filterMember = new BEReminderTaskMemberCondition
            {
                TaskId = task.Id,
            };
            var retrieveMember = BCReminderFactory.Instance.CreateBCReminderTaskMemberInternal().Find_Internal(filterMember);
            if (retrieveMember.Status != BusinessStatus.Normal)
                return false;
            task.Members =
                retrieveMember.Target.OrderBy(member => member.SystemUserName)
                                     .ToList();
            // CurrentMember is the logged-on user's own membership row, or null when that user is
            // not among the members.
            task.CurrentMember =
                task.Members.Find(member => member.SystemUserId == m_Context.LogOnUserId);

            // プログラム
            var filterProgram = new BEReminderTaskProgramCondition
            {
                TaskId = task.Id,
            };
            var retrieveProgram = BCReminderFactory.Instance.CreateBCReminderTaskProgramInternal().Find_Internal(filterProgram);
            if (retrieveProgram.Status != BusinessStatus.Normal)
                return false;
            task.Programs =
                retrieveProgram.Target.OrderBy(program => program.AppName)
                                      .ThenBy(program => program.ProgramName)
                                      .ToList();

            // チェックリスト項目
            var filterCheckListItem = new BEReminderCheckListItemCondition
            {
                TaskId = task.Id,
            };
            var retrieveCheckListItem = BCReminderFactory.Instance.CreateBCReminderCheckListItemInternal().Find_Internal(filterCheckListItem);
            if (retrieveCheckListItem.Status != BusinessStatus.Normal)
                return false;
            task.CheckList =
                retrieveCheckListItem.Target.OrderBy(item => item.Number)
                                            .ToList();

            // 添付書類
            var filterFile = new BEReminderTaskFileCondition
            {
                TaskId = task.Id,
            };
            // Files come through the file component's public Find rather than an internal call,
            // and are ordered oldest CreateTime first.
            var retrieveFile = BCReminderFactory.Instance.CreateBCReminderTaskFileInternal().Find(filterFile);
            if (retrieveFile.Status != BusinessStatus.Normal)
                return false;
            task.Files =
                retrieveFile.Target.OrderBy(file => file.CreateTime)
                                   .ToList();

            // 活動
            var filterActivity = new BEReminderActivityCondition
            {
                TaskId = task.Id,
                Number = 1,
                NumberOperator = WhereQueryOperator.GreaterEqual,
            };
            // Only activities with Number 1 or higher are loaded. They are listed newest first,
            // and when CreateTime ties the higher Id comes first.
            var retrieveActivity = BCReminderFactory.Instance.CreateBCReminderActivityInternal().Find(filterActivity);
            if (retrieveActivity.Status != BusinessStatus.Normal)
                return false;
            task.Activities =
                retrieveActivity.Target.OrderByDescending(activity => activity.CreateTime)
                                       .ThenByDescending(activity => activity.Id)
                                       .ToList();

            // Source is assigned only after every child list has loaded.
            Source = task;
            return true;
        }

        /// <summary>
        /// Reloads every task in Targets, 100 ids per query: with 250 ids the loop runs at i = 0,
        /// 100 and 200 and asks for 100, 100 and 50 ids. Targets must be set. It returns false when
        /// any chunk's Find is not Normal, when the total row count differs from the id count, or
        /// when some id has no row. Sources is set only on success.
        /// </summary>
        public bool RetrieveCollectionHelper(bool forUpdate)
        {
            var sources = new List<BEReminderTask>();
            var targetIds =
                Targets.Select(target => target.Id).ToList();
            for (var i = 0; i < targetIds.Count; i += 100)
            {
                var condition = new BEReminderTaskCondition
                {
                    IdCollection =
                        targetIds.Skip(i)
                                 .Take(100)
                                 .ToList(),
                    IdOperator = WhereQueryOperator.Included,
                    WithUpdateLock = forUpdate,
                    WithFileData = false,
                };

                // Goes through the task business component's Find, not m_DataAccess; file data is
                // left out of these rows.
                var retrieveSources = m_BCReminderTask.Find(condition);

                if (retrieveSources.Status != BusinessStatus.Normal)
                {
                    return false;
                }

                sources.AddRange(retrieveSources.Target);
            }

            // Both checks are needed: the count catches extra or missing rows, and the Exists scan
            // catches a row set of the right size that lacks a requested id.
            if (targetIds.Count != sources.Count
                || targetIds.Any(id => !sources.Exists(source => source.Id == id)))
            {
                return false;
            }
            Sources = sources;
            return true;
        }

        public BEReminderTask Create()
        {
            return m_DataAccess.Insert(Target);
        }

        public List<BEReminderTask> BatchCreate()
        {
            return m_DataAccess.BatchInsert(Targets);
        }

        public BEReminderTask Modify()
        {
            int num;
            // The out count from Update is not used; only the returned entity is passed back.
            return m_DataAccess.Update(Target, out num);
        }

        public List<BEReminderTask> BatchModify()
        {
            return m_DataAccess.BatchUpdate(Targets);
        }

        public void ErasePhisical()
        {
            // Deletes by EraseCondition, which must have been stored through that property so the
            // cast succeeds.
            m_DataAccess.Delete(EraseCondition);
        }

        public List<BEReminderTask> Find()
        {
            return m_DataAccess.Select(Condition);
        }

        public List<int> FindIdList()
        {
            return m_DataAccess.SelectIdList(Condition);
        }

        public int GetCount()
        {
            return m_DataAccess.SelectCount(Condition);
        }

        /// <summary>
        /// Releases the single lock on task id under LockName and returns the exclusive-record
        /// component's result.
        /// </summary>
        public BusinessResult Unlock(int id)
        {
            var beExclusiveRecord = new BEExclusiveRecord()
            {
                Id = id,
                Name = LockName,
            };

            return m_BCExclusiveRecord.Unlock(beExclusiveRecord);
        }

        public BusinessResult BatchUnlock(List<BEExclusiveRecord> beExclusiveRecords)
        {
            return m_BCExclusiveRecord.BatchUnlock(beExclusiveRecords);
        }

        /// <summary>
        /// Releases the base class locks first, then the records in LockedRecords in one batch. The
        /// batch call is skipped when the list is null or empty, and its result is not checked.
        /// </summary>
        public override void Unlock()
        {
            base.Unlock();

            // ロック一覧の解除
            if (LockedRecords != null && 0 < LockedRecords.Count)
            {
                m_BCExclusiveRecord.BatchUnlock(LockedRecords);
            }
        }
    }
}
