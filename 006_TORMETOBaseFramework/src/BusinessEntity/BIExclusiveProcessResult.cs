/*
 * Result of an exclusive program start: whether it started, the process record that was created,
 * and the conflicting programs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIExclusiveProcessResult : BusinessResult
    {
        public string BusinessValue { get; set; }
        public List<BEExclusiveProcess> ConflictedPrograms { get; set; }
        public bool IsStarted { get; set; }
        public BEExclusiveProcess StartedProcess { get; set; }
        public string Target { get; set; }
    }
}
