using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderActivity : BusinessEntityBase
    {
        public ReminderActivityType ActivityType { get; set; }
        public string Caption { get; set; }
        public DateTime CreateTime { get; set; }
        public bool HasHistory { get; set; }
        public int Id { get; set; }
        public bool IsChanged { get; set; }
        public bool IsCurrentUser { get; set; }
        public int Number { get; set; }
        public ReminderActivityStatus Status { get; set; }
        public string SystemUserId { get; set; }
        public int TaskId { get; set; }
        public string TaskName { get; set; }
        public string Text { get; set; }
    }
}
