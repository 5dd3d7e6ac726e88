/*
 * Carries search criteria for task members: status, user id and task id filters, each as a single
 * value, a list and an operator. It also holds a notice-time range, a sort key and a flag to
 * ignore invalid users.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskMemberCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public bool IgnoreInvalidUser { get; set; }
        /// <summary>
        /// The range and all three lists start as empty instances, so values can be added without a
        /// null check.
        /// </summary>
        public BERangeCondition<DateTime> NoticeTimeRange { get; set; } = new BERangeCondition<DateTime>();
        public string Sort { get; set; }
        public ReminderTaskMemberStatus Status { get; set; }
        public List<ReminderTaskMemberStatus> StatusCollection { get; set; } = new List<ReminderTaskMemberStatus>();
        public WhereQueryOperator StatusOperator { get; set; }
        public string SystemUserId { get; set; }
        public List<string> SystemUserIdCollection { get; set; } = new List<string>();
        public WhereQueryOperator SystemUserIdOperator { get; set; }
        public int TaskId { get; set; }
        public List<int> TaskIdCollection { get; set; } = new List<int>();
        public WhereQueryOperator TaskIdOperator { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only the single SystemUserId is checked, against 90 characters;
            // SystemUserIdCollection entries are not.
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
