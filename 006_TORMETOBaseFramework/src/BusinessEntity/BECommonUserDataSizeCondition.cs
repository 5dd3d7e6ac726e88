using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserDataSizeCondition : BusinessEntityBase
    {
        public bool IsTargetDataType { get; set; }
        public int? LimitDatabaseCount { get; set; }
        public string OtherAppcationsSummary { get; set; }
        public string SimplifiedCalculation { get; set; }
        public string SourceDataArea { get; set; }
        public string TargetDataArea { get; set; }
    }
}
