/*
 * Carries search criteria for reminder activities. Each searchable field has a single value, a
 * list of values and a WhereQueryOperator. There are also a create-time range, a sort key, a
 * result cap and a task-member user filter. Only the single string values are length-checked; the
 * list entries are not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderActivityCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public ReminderActivityType ActivityType { get; set; }
        /// <summary>
        /// The list-valued criteria and CreateTimeRange start as empty instances, so callers can
        /// add values directly without a null check.
        /// </summary>
        public List<ReminderActivityType> ActivityTypeCollection { get; set; } = new List<ReminderActivityType>();
        public WhereQueryOperator ActivityTypeOperator { get; set; }
        public string Caption { get; set; }
        public List<string> CaptionCollection { get; set; } = new List<string>();
        public WhereQueryOperator CaptionOperator { get; set; }
        public BERangeCondition<DateTime> CreateTimeRange { get; set; } = new BERangeCondition<DateTime>();
        public int Id { get; set; }
        public List<int> IdCollection { get; set; } = new List<int>();
        public WhereQueryOperator IdOperator { get; set; }
        public int MaxCount { get; set; }
        public int Number { get; set; }
        public List<int> NumberCollection { get; set; } = new List<int>();
        public WhereQueryOperator NumberOperator { get; set; }
        public string Sort { get; set; }
        public string SystemUserId { get; set; }
        public List<string> SystemUserIdCollection { get; set; } = new List<string>();
        public WhereQueryOperator SystemUserIdOperator { get; set; }
        public int TaskId { get; set; }
        public List<int> TaskIdCollection { get; set; } = new List<int>();
        public WhereQueryOperator TaskIdOperator { get; set; }
        /// <summary>
        /// Unlike the other string criteria, TaskMemberSystemUserId has no matching list or
        /// operator property here.
        /// </summary>
        public string TaskMemberSystemUserId { get; set; }
        public string TaskName { get; set; }
        public List<string> TaskNameCollection { get; set; } = new List<string>();
        public WhereQueryOperator TaskNameOperator { get; set; }
        public string Text { get; set; }
        public List<string> TextCollection { get; set; } = new List<string>();
        public WhereQueryOperator TextOperator { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            // Delegates to GetInvalidMessage, so both methods always judge the same fields with
            // the same limits.
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks Caption, SystemUserId, TaskMemberSystemUserId, TaskName and Text in that
            // order, each against 90 characters, and returns only the first failure. For example,
            // a 95-character Caption and a 100-character Text yield the Caption message. Entries
            // in CaptionCollection or the other lists are not checked.
            if (this.Caption != null && 90 < this.Caption.Length) return "Caption は 90 文字以内で指定してください。";
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            if (this.TaskMemberSystemUserId != null && 90 < this.TaskMemberSystemUserId.Length) return "TaskMemberSystemUserId は 90 文字以内で指定してください。";
            if (this.TaskName != null && 90 < this.TaskName.Length) return "TaskName は 90 文字以内で指定してください。";
            if (this.Text != null && 90 < this.Text.Length) return "Text は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
