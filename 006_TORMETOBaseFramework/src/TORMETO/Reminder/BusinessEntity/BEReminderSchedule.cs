/*
 * Holds a reminder schedule with its child lists of tasks, members, checklist items and programs.
 * Clone builds new lists of cloned elements, so a copy's lists can be changed without changing the
 * original's. GetCurrentUserName resolves a display name through the member list and
 * BEReminderTask.GetActivityUserName. The validation methods check two text lengths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderSchedule : BusinessEntityBase, IBusinessEntityBase, IMasterIntId, IEntityUpdateTime
    {
        public List<BEReminderCheckListItem> CheckList { get; set; }
        public DateTime CreateTime { get; set; }
        public int DefaultTaskId { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>利用者 <paramref name="userId"/> の表示名（メンバーならその名前、なければ利用者ID）。</summary>
        public string GetCurrentUserName(string userId)
        {
            // Find returns the first member whose SystemUserId equals userId by ordinal
            // comparison. With a null list or no match, the name passed on is null and the id
            // itself is returned. Example: member "u1" with an empty name also yields "u1".
            BEReminderTaskMember member = this.Members == null ? null : this.Members.Find(x => x.SystemUserId == userId);
            return BEReminderTask.GetActivityUserName(userId, member == null ? null : member.SystemUserName);
        }

        /// <summary>子のリスト（タスク・メンバー・作業・処理）も複製した写しを返します。</summary>
        public new BEReminderSchedule Clone()
        {
            var clone = (BEReminderSchedule)base.Clone();
            // Each task is copied with BEReminderTask.Clone, which also copies that task's own
            // child lists. Null lists stay null, and CurrentMember is not re-copied here.
            clone.Tasks = this.Tasks == null ? null : this.Tasks.Select(x => x.Clone()).ToList();
            clone.Members = this.Members == null ? null : this.Members.Select(x => (BEReminderTaskMember)x.Clone()).ToList();
            clone.CheckList = this.CheckList == null ? null : this.CheckList.Select(x => (BEReminderCheckListItem)x.Clone()).ToList();
            clone.Programs = this.Programs == null ? null : this.Programs.Select(x => (BEReminderTaskProgram)x.Clone()).ToList();
            return clone;
        }
        public int Id { get; set; }
        public List<BEReminderTaskMember> Members { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public List<BEReminderTaskProgram> Programs { get; set; }
        public ReminderScheduleType ScheduleType { get; set; }
        public DateTime StartDate { get; set; }
        public short Status { get; set; }
        public List<BEReminderTask> Tasks { get; set; }
        public DateTime UpdateTime { get; set; }
        public BEReminderTaskMember CurrentMember { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Message is checked first, so when both fields are too long only the Message text is
            // returned.
            if (this.Message != null && 1000 < this.Message.Length) return "Message は 1000 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
