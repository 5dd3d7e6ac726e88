using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEOperationLogCondition : BusinessEntityBase
    {
        public string ComputerName { get; set; }
        public string ComputerNameMatchExactly { get; set; }
        public string DataArea { get; set; }
        public string IdList { get; set; }
        public bool IsEmpty { get; set; }
        public OperationLogLevelFlags LevelFlags { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string ProgramNameMatchExactly { get; set; }
        public string Summary { get; set; }
        public string TargetEntityIdList { get; set; }
        public string TargetEntityName { get; set; }
        public int TargetEntityOrgId { get; set; }
        public OperationLogTypeFlags TypeFlags { get; set; }
        public string UpdateTimeRange { get; set; }
        public string UserId { get; set; }
        public string UserIdMatchExactly { get; set; }
    }
}
