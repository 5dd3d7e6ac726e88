using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTask : BusinessEntityBase
    {
        public List<BEReminderActivity> Activities { get; set; }
        public List<BEReminderCheckListItem> CheckList { get; set; }
        public DateTime CreateTime { get; set; }
        public string CurrentMember { get; set; }
        public DateTime DueDate { get; set; }
        public List<BEReminderTaskFile> Files { get; set; }
        public string GetCurrentUserName { get; set; }
        public int Id { get; set; }
        public bool IsChanged { get; set; }
        public List<BEReminderTaskMember> Members { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string Notice { get; set; }
        public string Number { get; set; }
        public List<BEReminderTaskProgram> Programs { get; set; }
        public int ScheduleId { get; set; }
        public DateTime StartDate { get; set; }
        public ReminderTaskStatus Status { get; set; }
        public string TaskId { get; set; }
        public DateTime UpdateTime { get; set; }
        public bool IsDeleteTarget { get; set; }
    }
}
