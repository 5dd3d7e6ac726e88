using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEServerLogin : BusinessEntityBase
    {
        public string DefaultDatabase { get; set; }
        public bool IsPolicyChecked { get; set; }
        public bool MinimumAuthority { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public bool WindowsCertification { get; set; }
    }
}
