using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderScheduleCondition : BusinessEntityBase
    {
        public bool? HasAvailableTask { get; set; }
        public int Id { get; set; }
        public List<int> IdCollection { get; set; }
        public WhereQueryOperator IdOperator { get; set; }
        public bool IsExport { get; set; }
        public string Sort { get; set; }
        public string TaskMemberSystemUserId { get; set; }
        public bool WithUpdateLock { get; set; }
    }
}
