using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEOperationLogDailyAmount : BusinessEntityBase
    {
        public int Count { get; set; }
        public IntDate UpdateDate { get; set; }
    }
}
