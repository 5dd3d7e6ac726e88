using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTask : BusinessEntityBase, IBusinessEntityBase
    {
        public List<BEReminderActivity> Activities { get; set; }
        public List<BEReminderCheckListItem> CheckList { get; set; }
        public DateTime CreateTime { get; set; }
        public string CurrentMember { get; set; }
        public DateTime DueDate { get; set; }
        public List<BEReminderTaskFile> Files { get; set; }
        public string GetCurrentUserName { get; set; }
        public int Id { get; set; }
        public bool IsChanged { get; set; }
        public List<BEReminderTaskMember> Members { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string Notice { get; set; }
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
            if (this.Message != null && 1000 < this.Message.Length) return "Message は 1000 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
