using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserSupport : BusinessEntityBase
    {
        public bool CancelAuthenticatorOTPUse { get; set; }
        public bool CancelOTPUse { get; set; }
        public bool ChangeValid { get; set; }
        public bool ClearPassword { get; set; }
        public string ComputerName { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
    }
}
