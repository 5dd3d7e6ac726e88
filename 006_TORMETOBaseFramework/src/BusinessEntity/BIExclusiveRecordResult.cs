using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIExclusiveRecordResult : BusinessResult
    {
        public bool BusinessValue { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string ExclusiveRecord { get; set; }
        public string ExclusiveRecords { get; set; }
        public string ExpandLockedRecords { get; set; }
        public string InnerResult { get; set; }
        public bool IsLocked { get; set; }
        public bool IsPermitDenied { get; set; }
        public bool IsRepeatedLock { get; set; }
        public string LockedRecord { get; set; }
        public string LockedRecords { get; set; }
        public string SetErrorInfo { get; set; }
        public short Status { get; set; }
        public List<BEReminderTask> Target { get; set; }
    }
}
