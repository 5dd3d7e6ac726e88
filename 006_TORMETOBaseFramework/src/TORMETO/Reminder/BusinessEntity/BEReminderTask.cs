using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTask : BusinessEntityBase
    {
        public string Activities { get; set; }
        public string CheckList { get; set; }
        public DateTime CreateTime { get; set; }
        public string CurrentMember { get; set; }
        public DateTime DueDate { get; set; }
        public string Files { get; set; }
        public string GetCurrentUserName { get; set; }
        public int Id { get; set; }
        public bool IsChanged { get; set; }
        public string Members { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string Notice { get; set; }
        public string Number { get; set; }
        public string Programs { get; set; }
        public int ScheduleId { get; set; }
        public DateTime StartDate { get; set; }
        public ReminderTaskStatus Status { get; set; }
        public string TaskId { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
