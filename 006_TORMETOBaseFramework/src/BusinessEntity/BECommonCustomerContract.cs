using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonCustomerContract : BusinessEntityBase
    {
        public string Alias { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string Contract { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime LastCheckTime { get; set; }
        public string LicenseKey { get; set; }
        public CustomerLicenseMode Mode { get; set; }
        public string Module { get; set; }
        public string ProductNo { get; set; }
        public string SerialNo { get; set; }
        public CustomerContractStatus Status { get; set; }
        public string Tel { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
