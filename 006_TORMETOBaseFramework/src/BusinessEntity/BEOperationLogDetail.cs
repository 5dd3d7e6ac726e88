using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEOperationLogDetail : BusinessEntityBase
    {
        public string ItemName { get; set; }
        public string NewValue { get; set; }
        public string OldValue { get; set; }
        public int OpLogId { get; set; }
        public int RowNo { get; set; }
    }
}
