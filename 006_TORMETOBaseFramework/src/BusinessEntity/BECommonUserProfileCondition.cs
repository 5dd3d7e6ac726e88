using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserProfileCondition : BusinessEntityBase
    {
        public string DataArea { get; set; }
        public string ProfileKey { get; set; }
        public string UserId { get; set; }
        public int SharedProgramId { get; set; }
    }
}
