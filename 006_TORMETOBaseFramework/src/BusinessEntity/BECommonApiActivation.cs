using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonApiActivation : BusinessEntityBase
    {
        public string AppId { get; set; }
        public IntDate AvailableDate { get; set; }
        public IntDate ExpirationDate { get; set; }
        public string Memo { get; set; }
        public DateTime UpdateTime { get; set; }
        public string VendorId { get; set; }
        public string VendorName { get; set; }
    }
}
