using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskBatchLockCondition : BusinessEntityBase
    {
        public bool AllowConflict { get; set; }
        public bool IsExport { get; set; }
        public List<int> ScheduleIdCollection { get; set; }
        public WhereQueryOperator ScheduleIdOperator { get; set; }
        public ReminderTaskStatus Status { get; set; }
        public WhereQueryOperator StatusOperator { get; set; }
        public string Targets { get; set; }
    }
}
