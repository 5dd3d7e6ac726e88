using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderCheckListItemCondition : BusinessEntityBase
    {
        public string Sort { get; set; }
        public string TaskId { get; set; }
        public List<string> TaskIdCollection { get; set; }
        public WhereQueryOperator TaskIdOperator { get; set; }
    }
}
