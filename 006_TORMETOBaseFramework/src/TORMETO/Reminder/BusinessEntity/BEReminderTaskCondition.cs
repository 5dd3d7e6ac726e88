/*
 * Carries search criteria for reminder tasks. Id, schedule id and status filters each come as a
 * single value, a list and an operator. There are also an update-time range, a nested member
 * condition, a cap, a sort key, and flags for export, file data and update lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public DateTime DeleteDate { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// These lists and UpdateTimeRange start as empty instances, but MemberCondition starts
        /// null.
        /// </summary>
        public List<int> IdCollection { get; set; } = new List<int>();
        public WhereQueryOperator IdOperator { get; set; }
        public bool IsExport { get; set; }
        public int MaxCount { get; set; }
        public BEReminderTaskMemberCondition MemberCondition { get; set; }
        public int ScheduleId { get; set; }
        public List<int> ScheduleIdCollection { get; set; } = new List<int>();
        public WhereQueryOperator ScheduleIdOperator { get; set; }
        public string Sort { get; set; }
        public ReminderTaskStatus Status { get; set; }
        public List<ReminderTaskStatus> StatusCollection { get; set; } = new List<ReminderTaskStatus>();
        public WhereQueryOperator StatusOperator { get; set; }
        public string SystemUserName { get; set; }
        public BERangeCondition<System.DateTime> UpdateTimeRange { get; set; } = new BERangeCondition<System.DateTime>();
        public bool WithFileData { get; set; }
        public bool WithUpdateLock { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // SystemUserName is not length-checked and MemberCondition's own GetInvalidMessage is
            // not called, so this always returns an empty string.
            return string.Empty;
        }
    }
}
