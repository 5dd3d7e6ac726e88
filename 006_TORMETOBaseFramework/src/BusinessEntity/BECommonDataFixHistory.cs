using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataFixHistory : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }
        public string Details { get; set; }
        public string ErrorCode { get; set; }
        public string FixCode { get; set; }
        public short Status { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
    }
}
