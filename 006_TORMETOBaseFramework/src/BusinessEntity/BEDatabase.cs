using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEDatabase : BusinessEntityBase
    {
        public short Collation { get; set; }
        public string DataPath { get; set; }
        public string ExplicitLog { get; set; }
        public string ExtentSize { get; set; }
        public string FileStreamSupport { get; set; }
        public string InitialSize { get; set; }
        public string Name { get; set; }
        public string RecoveryModel { get; set; }
    }
}
