using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonLogOnInfoCondition : BusinessEntityBase
    {
        public string Passwordless { get; set; }
        public bool OtherVisibleForNormalUser { get; set; }
        public string SystemUsersCache { get; set; }
        public bool WithSystemUser { get; set; }
    }
}
