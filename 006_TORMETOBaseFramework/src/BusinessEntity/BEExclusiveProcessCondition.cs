using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEExclusiveProcessCondition : BusinessEntityBase
    {
        public string AppId { get; set; }
        public byte[] CompanyChainId { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }
        public System.Data.DbType Id { get; set; }
        public bool IsEmpty { get; set; }
        public string Name { get; set; }
        public string ProgramId { get; set; }
        public string UserId { get; set; }
    }
}
