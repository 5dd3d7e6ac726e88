using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderSystemInfo : BusinessEntityBase
    {
        public List<string> AllowFileExtensions { get; set; }
        public List<string> DenyFileExtensions { get; set; }
    }
}
