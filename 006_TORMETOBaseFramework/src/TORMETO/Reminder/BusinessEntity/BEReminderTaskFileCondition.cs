using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskFileCondition : BusinessEntityBase
    {
        public string FileName { get; set; }
        public List<string> FileNameCollection { get; set; }
        public WhereQueryOperator FileNameOperator { get; set; }
        public string Sort { get; set; }
        public int TaskId { get; set; }
        public List<int> TaskIdCollection { get; set; }
        public WhereQueryOperator TaskIdOperator { get; set; }
        public bool WithFileData { get; set; }
    }
}
