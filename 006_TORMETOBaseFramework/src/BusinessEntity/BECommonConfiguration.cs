using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonConfiguration : BusinessEntityBase
    {
        public string ModuleName { get; set; }
        public string Name { get; set; }
        public ConfigurationScope Scope { get; set; }
        public string Value { get; set; }
    }
}
