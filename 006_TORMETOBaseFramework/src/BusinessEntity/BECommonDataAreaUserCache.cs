using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaUserCache : BusinessEntityBase
    {
        public ApplicationCertifyType AppCertifyCache { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel AppUserLevelCache { get; set; }
        public string DataAreaName { get; set; }
        public int IdCache { get; set; }
        public DateTime LastAccessTime { get; set; }
        public string NameCache { get; set; }
        public short ProgramLevelCache { get; set; }
        public string ProgramLevelNameCache { get; set; }
        public string ShortNameCache { get; set; }
        public AreaUserStatus StatusCache { get; set; }
        public DateTime UpdateTime { get; set; }
        public DateTime UpdateTimeCache { get; set; }
        public string UserId { get; set; }
    }
}
