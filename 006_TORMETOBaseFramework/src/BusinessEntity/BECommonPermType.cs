using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonPermType : BusinessEntityBase
    {
        public string Name { get; set; }
        public short Order { get; set; }
        public string Type { get; set; }
    }
}
