using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEDatabaseScriptCondition : BusinessEntityBase
    {
        public bool AutoAppId { get; set; }
        public bool AutoNewId { get; set; }
        public DatabaseScriptBehavior? Behavior { get; set; }
        public string FileName { get; set; }
        public string Options { get; set; }
        public string RefTargetTables { get; set; }
        public string TargetTable { get; set; }
        public int AddinId { get; set; }
        public string AddinScriptDirectory { get; set; }
    }
}
