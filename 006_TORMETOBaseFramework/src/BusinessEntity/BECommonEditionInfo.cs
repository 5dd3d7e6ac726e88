using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonEditionInfo : BusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public int CalculateCalCount { get; set; }
        public string ContainsOption { get; set; }
        public string FindOptionLicense { get; set; }
        public string License { get; set; }
        public string Modules { get; set; }
        public string OptionLicenses { get; set; }
        public string Options { get; set; }
        public string SetCurrentAppName { get; set; }
        public string SetSubscriptionLicenses { get; set; }
        public EditionStatus Status { get; set; }
        public DateTime UpdateTime { get; set; }
        public string ValidateLicense { get; set; }
        public string ValidateOptionLicense { get; set; }
    }
}
