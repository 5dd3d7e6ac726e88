using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonModuleInfo : BusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string License { get; set; }
        public string ModuleName { get; set; }
        public string OptionLicenses { get; set; }
        public string Options { get; set; }
        public EditionStatus Status { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
