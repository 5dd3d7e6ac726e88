using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEAppAreaUserCopyCondition : BusinessEntityBase
    {

        public string AreaUserCopyMissing { get; set; }
        public string CreateCopyUsers { get; set; }
        public string LogOnUsers { get; set; }
        public string ModifyCopyUsers { get; set; }
        public string ProgramLevelCopy { get; set; }
        public string SourceCopyUsers { get; set; }
        public string SourceDataArea { get; set; }
        public string TargetDataArea { get; set; }
        public string TargetUserIds { get; set; }
        public string WithinCompany { get; set; }
    }
}
