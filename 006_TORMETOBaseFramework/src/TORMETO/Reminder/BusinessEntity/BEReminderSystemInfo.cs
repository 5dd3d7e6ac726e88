using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderSystemInfo : BusinessEntityBase
    {
        public string AllowFileExtensions { get; set; }
        public string DenyFileExtensions { get; set; }
    }
}
