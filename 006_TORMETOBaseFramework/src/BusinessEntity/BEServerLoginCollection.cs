using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEServerLoginCollection : BusinessEntityBase
    {
        public string Add { get; set; }
    }
}
