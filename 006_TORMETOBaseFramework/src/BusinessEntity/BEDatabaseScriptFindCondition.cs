using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEDatabaseScriptFindCondition : BusinessEntityBase
    {
        public string AddinId { get; set; }
        public string AutoAppId { get; set; }
        public string AutoNewId { get; set; }
        public string Behavior { get; set; }
        public string CatalogFilePath { get; set; }
        public string Filter { get; set; }
        public string Options { get; set; }
        public string RefTargetTables { get; set; }
        public string TargetTable { get; set; }
    }
}
