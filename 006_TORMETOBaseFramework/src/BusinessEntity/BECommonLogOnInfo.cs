using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonLogOnInfo : BusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public string ClearSecureValues { get; set; }
        public LogOnClientType ClientType { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }
        public bool IsExpired { get; set; }
        public DateTime LastAccessTime { get; set; }
        public System.Guid LogOnId { get; set; }
        public BECommonSystemUser SystemUser { get; set; }
        public string UnitId { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public System.Guid UserIdBranch { get; set; }
        public bool IsInteractive { get; set; }
        public bool IsSystemLoggedOn { get; set; }
    }
}
