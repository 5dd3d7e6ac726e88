using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEProgram : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string Module { get; set; }
        public string OptionLicenseId { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public ProgramTargetType TargetType { get; set; }
        public bool IsSameModule { get; set; }
        public string Null { get; set; }
    }
}
