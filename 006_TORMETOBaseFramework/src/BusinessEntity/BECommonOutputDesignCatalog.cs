using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonOutputDesignCatalog : BusinessEntityBase
    {
        public string Design { get; set; }
        public string DesignType { get; set; }
        public string Name { get; set; }
        public string ProgramId { get; set; }
    }
}
