/*
 * Holds one activity entry recorded against a reminder task, with its type, status, author and
 * text, and checks that its string fields fit their column lengths before storage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderActivity : BusinessEntityBase, IBusinessEntityBase, IMasterIntId
    {
        public ReminderActivityType ActivityType { get; set; }
        public string Caption { get; set; }
        public DateTime CreateTime { get; set; }
        public bool HasHistory { get; set; }
        public int Id { get; set; }
        public bool IsChanged { get; set; }
        public bool IsCurrentUser { get; set; }
        public int Number { get; set; }
        public ReminderActivityStatus Status { get; set; }
        public string SystemUserId { get; set; }
        public int TaskId { get; set; }
        public string TaskName { get; set; }
        public string Text { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            // Validate is derived from GetInvalidMessage, so the two always agree: any non-empty
            // message means false.
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks run in the order Caption, SystemUserId, TaskName, Text and stop at the first
            // failure; null passes, 90 characters passes and 91 fails.
            if (this.Caption != null && 90 < this.Caption.Length) return "Caption は 90 文字以内で指定してください。";
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            if (this.TaskName != null && 90 < this.TaskName.Length) return "TaskName は 90 文字以内で指定してください。";
            if (this.Text != null && 90 < this.Text.Length) return "Text は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
