using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEExclusiveRecordCondition : BusinessEntityBase
    {
        public string AppId { get; set; }
        public bool AppUserRequired { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool OtherVisibleForNormalUser { get; set; }
        public string SystemUsersCache { get; set; }
        public MultipleKey TargetMultipleKey { get; set; }
        public string TargetMultipleKeyList { get; set; }
        public string UserId { get; set; }
        public bool WithSystemUser { get; set; }
        public bool WithUserName { get; set; }
    }
}
