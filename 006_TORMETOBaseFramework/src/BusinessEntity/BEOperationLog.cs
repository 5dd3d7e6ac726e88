using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEOperationLog : BusinessEntityBase
    {
        public string ComputerName { get; set; }
        public string DataArea { get; set; }
        /// <summary>変更した項目の詳細。</summary>
        public List<BEOperationLogDetail> Details { get; set; } = new List<BEOperationLogDetail>();
        public int Id { get; set; }
        public OperationLogLevel Level { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string Summary { get; set; }
        public int TargetEntityId { get; set; }
        public string TargetEntityName { get; set; }
        public int TargetEntityOrgId { get; set; }
        public string TruncateSummaryEnd { get; set; }
        public OperationLogType Type { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
    }
}
