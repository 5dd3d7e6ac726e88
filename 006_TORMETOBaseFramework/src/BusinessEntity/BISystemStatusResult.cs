using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BISystemStatusResult : BusinessResult
    {
        public string AppId { get; set; }
        public string BusinessValue { get; set; }
        public string DatabaseInstance { get; set; }
        public string DatabaseType { get; set; }
    }
}
