using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskProgram : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string DataAreaName { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public int TaskId { get; set; }
    }
}
