using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserPublicKeyCondition : BusinessEntityBase
    {
        public string AppId { get; set; }
        public bool AppUserRequired { get; set; }
        public string CompatibleVersion { get; set; }
        public string ComputerId { get; set; }
        public string Sid { get; set; }
        public string SystemUserId { get; set; }
        public string UserId { get; set; }
    }
}
