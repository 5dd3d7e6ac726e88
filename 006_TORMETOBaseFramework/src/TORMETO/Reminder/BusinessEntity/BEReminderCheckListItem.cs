using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderCheckListItem : BusinessEntityBase
    {
        public int Number { get; set; }
        public ReminderCheckListItemStatus Status { get; set; }
        public int TaskId { get; set; }
        public string Text { get; set; }
    }
}
