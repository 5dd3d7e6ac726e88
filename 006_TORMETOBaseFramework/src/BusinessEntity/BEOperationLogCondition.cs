using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEOperationLogCondition : BusinessEntityBase
    {
        public string ComputerName { get; set; }
        public bool ComputerNameMatchExactly { get; set; }
        public string DataArea { get; set; }
        public IEnumerable<int> IdList { get; set; }
        public bool IsEmpty { get; set; }
        public OperationLogLevelFlags LevelFlags { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public bool ProgramNameMatchExactly { get; set; }
        public string Summary { get; set; }
        public IEnumerable<int> TargetEntityIdList { get; set; }
        public string TargetEntityName { get; set; }
        public int TargetEntityOrgId { get; set; }
        public OperationLogTypeFlags TypeFlags { get; set; }
        public BERangeCondition<System.DateTime> UpdateTimeRange { get; set; }
        public string UserId { get; set; }
        public bool UserIdMatchExactly { get; set; }
    }
}
