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
        public OperationLogLevelFlags? LevelFlags { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public bool ProgramNameMatchExactly { get; set; }
        public string Summary { get; set; }
        public IEnumerable<int> TargetEntityIdList { get; set; }
        public string TargetEntityName { get; set; }
        public int? TargetEntityOrgId { get; set; }
        public OperationLogTypeFlags? TypeFlags { get; set; }
        public BERangeCondition<System.DateTime> UpdateTimeRange { get; set; }
        public string UserId { get; set; }
        public bool UserIdMatchExactly { get; set; }

        /// <summary>どの項目も指定がないとき true。</summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(ComputerName) && string.IsNullOrEmpty(DataArea) && (IdList == null || !IdList.GetEnumerator().MoveNext())
                && !LevelFlags.HasValue && string.IsNullOrEmpty(ProgramId) && string.IsNullOrEmpty(ProgramName) && string.IsNullOrEmpty(Summary)
                && TargetEntityIdList == null && string.IsNullOrEmpty(TargetEntityName) && !TargetEntityOrgId.HasValue && !TypeFlags.HasValue
                && (UpdateTimeRange == null || UpdateTimeRange.IsEmpty()) && string.IsNullOrEmpty(UserId);
        }
    }
}
