using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIExclusiveProcessResult : BusinessResult
    {
        public string BusinessValue { get; set; }
        public string ConflictedPrograms { get; set; }
        public bool IsStarted { get; set; }
        public string StartedProcess { get; set; }
        public short Status { get; set; }
        public string Target { get; set; }
    }
}
