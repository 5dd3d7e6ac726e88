using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskMember : BusinessEntityBase
    {
        public DateTime CompleteTime { get; set; }
        public DateTime NoticeTime { get; set; }
        public ReminderTaskMemberStatus Status { get; set; }
        public string SystemUserId { get; set; }
        public string SystemUserName { get; set; }
        public int TaskId { get; set; }
    }
}
