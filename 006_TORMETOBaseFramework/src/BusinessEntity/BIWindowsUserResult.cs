using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIWindowsUserResult : BusinessResult
    {

        public string WindowsUsers { get; set; }
    }
}
