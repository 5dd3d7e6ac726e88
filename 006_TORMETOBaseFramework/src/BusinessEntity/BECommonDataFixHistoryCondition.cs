using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataFixHistoryCondition : BusinessEntityBase
    {
        public string FixCode { get; set; }
        public System.Data.DbType Status { get; set; }
        public string DataAreaList { get; set; }
        public string LatestDataAreaVersionOnly { get; set; }
    }
}
