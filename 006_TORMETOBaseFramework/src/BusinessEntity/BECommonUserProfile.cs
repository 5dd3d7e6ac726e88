using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserProfile : BusinessEntityBase
    {
        public string Add { get; set; }
        public string DataArea { get; set; }
        public string ProfileKey { get; set; }
        public string ReadProfile { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public string UserProfile { get; set; }
        public string WriteProfile { get; set; }
    }
}
