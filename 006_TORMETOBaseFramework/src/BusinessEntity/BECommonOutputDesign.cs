using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonOutputDesign : BusinessEntityBase
    {
        public string Name { get; set; }
        public string ReadDesignLayoutFile { get; set; }
    }
}
