using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAreaUser : BusinessEntityBase
    {
        public string AccountUseCache { get; set; }
        public ApplicationCertifyType AppCertifyCache { get; set; }
        public short AppUserLevel { get; set; }
        public SystemUserLevel AppUserLevelCache { get; set; }
        public int Id { get; set; }
        public bool IsAreaAdmin { get; set; }
        public string NameCache { get; set; }
        public int ProgramLevel { get; set; }
        public string ShortNameCache { get; set; }
        public AreaUserStatus Status { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public string UserRoleCache { get; set; }
    }
}
