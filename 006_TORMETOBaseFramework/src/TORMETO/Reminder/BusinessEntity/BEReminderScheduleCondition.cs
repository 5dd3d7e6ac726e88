/*
 * Carries search criteria for reminder schedules: id filters, a task-member user, a sort key, and
 * flags for export and for taking an update lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderScheduleCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Nullable, so that null can be told apart from true and false.
        /// </summary>
        public bool? HasAvailableTask { get; set; }
        public int Id { get; set; }
        public List<int> IdCollection { get; set; } = new List<int>();
        public WhereQueryOperator IdOperator { get; set; }
        public bool IsExport { get; set; }
        public string Sort { get; set; }
        public string TaskMemberSystemUserId { get; set; }
        public bool WithUpdateLock { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only TaskMemberSystemUserId is checked, against 90 characters.
            if (this.TaskMemberSystemUserId != null && 90 < this.TaskMemberSystemUserId.Length) return "TaskMemberSystemUserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
