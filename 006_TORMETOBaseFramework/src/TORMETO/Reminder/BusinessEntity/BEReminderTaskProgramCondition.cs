using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskProgramCondition : BusinessEntityBase
    {
        public string Sort { get; set; }
        public int TaskId { get; set; }
        public List<int> TaskIdCollection { get; set; }
        public WhereQueryOperator TaskIdOperator { get; set; }
    }
}
