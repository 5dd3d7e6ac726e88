using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonOutputDesignCondition : BusinessEntityBase
    {
        public string Name { get; set; }
        public string ProgramId { get; set; }
    }
}
