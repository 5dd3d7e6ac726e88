/*
 * Holds one reminder task with its members, checklist, programs, files, activities and notice
 * settings. GetActivityUserName is the shared rule for turning a user id and an optional name into
 * the name shown on an activity; it is used here and by BEReminderSchedule. Clone copies every
 * child list element by element, and the validation methods check Message and Name lengths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTask : BusinessEntityBase, IBusinessEntityBase, IMasterIntId, IEntityUpdateTime
    {
        public List<BEReminderActivity> Activities { get; set; }
        public List<BEReminderCheckListItem> CheckList { get; set; }
        public DateTime CreateTime { get; set; }
        public BEReminderTaskMember CurrentMember { get; set; }
        public DateTime DueDate { get; set; }
        public List<BEReminderTaskFile> Files { get; set; }

        /// <summary>利用者 <paramref name="userId"/> の表示名（メンバーならその名前、なければ利用者ID）。</summary>
        public string GetCurrentUserName(string userId)
        {
            // A null Members list, or no member with a matching SystemUserId, passes a null name,
            // so the result falls back to userId.
            BEReminderTaskMember member = this.Members == null ? null : this.Members.Find(x => x.SystemUserId == userId);
            return GetActivityUserName(userId, member == null ? null : member.SystemUserName);
        }

        /// <summary>アクティビティに書く利用者名（名前があれば名前、なければ利用者ID）。</summary>
        public static string GetActivityUserName(string userId, string systemUserName)
        {
            // ("u1", "Team lead") gives "Team lead"; ("u1", "") and ("u1", null) give "u1"; a null
            // userId with no name gives null.
            return string.IsNullOrEmpty(systemUserName) ? userId : systemUserName;
        }

        /// <summary>子のリスト（メンバー・作業・処理・ファイル・アクティビティ）も複製した写しを返します。</summary>
        public new BEReminderTask Clone()
        {
            // Five child lists get new lists of cloned elements, and null lists stay null. Notice
            // and CurrentMember are not re-copied here, so they hold whatever base.Clone produced.
            var clone = (BEReminderTask)base.Clone();
            clone.Members = this.Members == null ? null : this.Members.Select(x => (BEReminderTaskMember)x.Clone()).ToList();
            clone.CheckList = this.CheckList == null ? null : this.CheckList.Select(x => (BEReminderCheckListItem)x.Clone()).ToList();
            clone.Programs = this.Programs == null ? null : this.Programs.Select(x => (BEReminderTaskProgram)x.Clone()).ToList();
            clone.Files = this.Files == null ? null : this.Files.Select(x => (BEReminderTaskFile)x.Clone()).ToList();
            clone.Activities = this.Activities == null ? null : this.Activities.Select(x => (BEReminderActivity)x.Clone()).ToList();
            return clone;
        }
        public int Id { get; set; }
        public bool IsChanged { get; set; }
        public List<BEReminderTaskMember> Members { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public BEReminderTaskNotice Notice { get; set; }
        public string Number { get; set; }
        public List<BEReminderTaskProgram> Programs { get; set; }
        public int ScheduleId { get; set; }
        public DateTime StartDate { get; set; }
        public ReminderTaskStatus Status { get; set; }
        public string TaskId { get; set; }
        public DateTime UpdateTime { get; set; }
        public bool IsDeleteTarget { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Limits are 1000 characters for Message and 128 for Name, checked in that order. A
            // 1001-character Message is reported even if Name is also too long.
            if (this.Message != null && 1000 < this.Message.Length) return "Message は 1000 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
