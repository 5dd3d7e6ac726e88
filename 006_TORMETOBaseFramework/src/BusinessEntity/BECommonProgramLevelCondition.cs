using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramLevelCondition : BusinessEntityBase
    {
        public bool AppUserRequired { get; set; }
        public int? Id { get; set; }
        public int? Level { get; set; }
        public List<string> PermTypeList { get; set; }
        public List<string> ProgramIdList { get; set; }
        public string UserId { get; set; }
        public string WithoutPerms { get; set; }
    }
}
