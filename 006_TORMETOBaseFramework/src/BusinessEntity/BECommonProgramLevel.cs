using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramLevel : BusinessEntityBase
    {
        public int Level { get; set; }
        public string Name { get; set; }
        /// <summary>プログラムごとの権限。</summary>
        public List<BECommonProgramLevelPerm> Perms { get; set; } = new List<BECommonProgramLevelPerm>();
        public DateTime UpdateTime { get; set; }
    }
}
