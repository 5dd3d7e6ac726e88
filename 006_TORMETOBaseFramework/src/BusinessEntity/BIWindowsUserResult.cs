/*
 * Result wrapping the Windows users found, as a BEWindowsUserCollection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIWindowsUserResult : BusinessResult
    {

        public BEWindowsUserCollection WindowsUsers { get; set; }
    }
}
