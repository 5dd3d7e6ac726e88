using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserBackupCode : BusinessEntityBase
    {
        public string Code { get; set; }
        public string SystemUserId { get; set; }
        public bool Used { get; set; }
        public string MultipleKey { get; set; }
    }
}
