using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserBackupCodeCondition : BusinessEntityBase
    {
        public Condition Code { get; set; }
        public string DataArea { get; set; }
        public string ProfileKey { get; set; }
        public string SystemUserId { get; set; }
        public string SystemUsersCache { get; set; }
        public string UserId { get; set; }
        public string WithSystemUser { get; set; }
    }
}
