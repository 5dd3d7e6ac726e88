using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskEraseCondition : BusinessEntityBase
    {
        public DateTime DeleteDate { get; set; }
        public string SystemUserName { get; set; }
    }
}
