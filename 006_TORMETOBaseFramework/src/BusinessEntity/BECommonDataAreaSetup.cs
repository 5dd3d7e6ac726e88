using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaSetup : BusinessEntityBase
    {
        public string DataArea { get; set; }
        public string EmptyArea { get; set; }
        public string InitialDataCatalogFile { get; set; }
        public bool KeepDataAreaStatus { get; set; }
        public string TableCatalogFile { get; set; }
    }
}
