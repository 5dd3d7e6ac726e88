using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAddinScript : BusinessEntityBase
    {
        public string AddinId { get; set; }
        public string MakePackage { get; set; }
        public string PackageHash { get; set; }
        public long PackageSize { get; set; }
        public byte[] ScriptPackage { get; set; }
    }
}
