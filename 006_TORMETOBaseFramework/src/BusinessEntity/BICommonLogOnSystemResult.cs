/*
 * Result of a system log-on. It carries the accepted log-on and any conflicting one, two cookies,
 * the data areas the user may choose from, system add-ins and info, and password state: whether a
 * new password is required and how long it is valid, as a TimeSpan.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BICommonLogOnSystemResult : BusinessResult
    {
        public List<BECommonDataArea> AvailableDataAreas { get; set; }
        public BECommonLogOnInfo ConflictedLogOnInfo { get; set; }
        public bool DataAreaExist { get; set; }
        public BECommonLogOnCookie LogOnCookie { get; set; }
        public BECommonLogOnInfo LogOnInfo { get; set; }
        public BECommonLogOnCookie LogOnInitCookie { get; set; }
        public bool NewPasswordRequired { get; set; }
        public List<BECommonAddinInfo> SystemAddins { get; set; }
        public BECommonSystemInfo SystemInfo { get; set; }
        public System.TimeSpan ValidPasswordSpan { get; set; }
    }
}
