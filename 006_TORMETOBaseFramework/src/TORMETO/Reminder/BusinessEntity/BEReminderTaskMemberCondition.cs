using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskMemberCondition : BusinessEntityBase
    {
        public bool IgnoreInvalidUser { get; set; }
        public BERangeCondition<DateTime> NoticeTimeRange { get; set; }
        public string Sort { get; set; }
        public ReminderTaskMemberStatus Status { get; set; }
        public List<ReminderTaskMemberStatus> StatusCollection { get; set; }
        public WhereQueryOperator StatusOperator { get; set; }
        public string SystemUserId { get; set; }
        public List<string> SystemUserIdCollection { get; set; }
        public WhereQueryOperator SystemUserIdOperator { get; set; }
        public int TaskId { get; set; }
        public List<int> TaskIdCollection { get; set; }
        public WhereQueryOperator TaskIdOperator { get; set; }
    }
}
