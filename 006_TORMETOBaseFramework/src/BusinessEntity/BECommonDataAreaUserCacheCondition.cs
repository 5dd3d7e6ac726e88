using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaUserCacheCondition : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string DataAreaName { get; set; }
        public string UserId { get; set; }
    }
}
