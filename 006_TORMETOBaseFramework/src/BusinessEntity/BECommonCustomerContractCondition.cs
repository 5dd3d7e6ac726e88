using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonCustomerContractCondition : BusinessEntityBase
    {
        public string Alias { get; set; }
        public List<string> AliasCollection { get; set; }
        public WhereQueryOperator AliasOperator { get; set; }
        public string AppId { get; set; }
        public List<string> AppIdCollection { get; set; }
        public WhereQueryOperator AppIdOperator { get; set; }
        public string EmergencySetup { get; set; }
        public string Module { get; set; }
        public List<string> ModuleCollection { get; set; }
        public WhereQueryOperator ModuleOperator { get; set; }
        public System.Data.DbType Status { get; set; }
    }
}
