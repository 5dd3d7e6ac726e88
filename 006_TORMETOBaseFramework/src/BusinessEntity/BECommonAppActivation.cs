using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAppActivation : BusinessEntityBase
    {
        public string Editions { get; set; }
    }
}
