using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramLevelCondition : BusinessEntityBase
    {
        public bool AppUserRequired { get; set; }
        public int Id { get; set; }
        public string Level { get; set; }
        public string PermTypeList { get; set; }
        public string ProgramIdList { get; set; }
        public string UserId { get; set; }
    }
}
