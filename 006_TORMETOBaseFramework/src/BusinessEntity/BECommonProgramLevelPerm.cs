using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramLevelPerm : BusinessEntityBase
    {
        public int Level { get; set; }
        public string PermType { get; set; }
        public PermValueType PermValue { get; set; }
        public string ProgramId { get; set; }
    }
}
