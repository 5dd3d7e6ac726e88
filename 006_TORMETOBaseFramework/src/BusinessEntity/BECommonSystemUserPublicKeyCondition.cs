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
        public Common.BEConditionString ComputerId { get; set; }
        public Common.BEConditionString Sid { get; set; }
        public Common.BEConditionString SystemUserId { get; set; }
        public string UserId { get; set; }
    }
}
