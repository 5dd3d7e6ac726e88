/*
 * Carries the criteria for locking reminder tasks in one batch: schedule ids with an operator, a
 * status with an operator, explicit target tasks, and flags for allowing conflicts and for export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskBatchLockCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public bool AllowConflict { get; set; }
        public bool IsExport { get; set; }
        /// <summary>
        /// Starts null, like Targets.
        /// </summary>
        public List<int> ScheduleIdCollection { get; set; }
        public WhereQueryOperator ScheduleIdOperator { get; set; }
        public ReminderTaskStatus Status { get; set; }
        public WhereQueryOperator StatusOperator { get; set; }
        public List<BEReminderTask> Targets { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // No field is checked; Validate always returns true.
            return string.Empty;
        }
    }
}
