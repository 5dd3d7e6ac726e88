using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIWindowsDomainResult : BusinessResult
    {

        public string WindowsDomains { get; set; }
    }
}
