using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderSchedule : BusinessEntityBase
    {
        public string CheckList { get; set; }
        public DateTime CreateTime { get; set; }
        public string DefaultTaskId { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime EndDate { get; set; }
        public string GetCurrentUserName { get; set; }
        public int Id { get; set; }
        public string Members { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string Programs { get; set; }
        public ReminderScheduleType ScheduleType { get; set; }
        public DateTime StartDate { get; set; }
        public short Status { get; set; }
        public List<BEReminderTask> Tasks { get; set; }
        public DateTime UpdateTime { get; set; }
        public string CurrentMember { get; set; }
    }
}
