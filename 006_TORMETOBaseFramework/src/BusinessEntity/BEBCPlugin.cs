using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEBCPlugin : BusinessEntityBase
    {
        public string AssemblyName { get; set; }
        public string PluginType { get; set; }
        public string TypeName { get; set; }
    }
}
