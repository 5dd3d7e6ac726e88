using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserSupport : BusinessEntityBase
    {
        public string CancelAuthenticatorOTPUse { get; set; }
        public string CancelOTPUse { get; set; }
        public string ChangeValid { get; set; }
        public string ClearPassword { get; set; }
        public string ComputerName { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string UserId { get; set; }
    }
}
