using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAddinConfig : BusinessEntityBase
    {
        public string AddinId { get; set; }
        public CustomConfigType ConfigType { get; set; }
        public string ConfigValue { get; set; }
    }
}
