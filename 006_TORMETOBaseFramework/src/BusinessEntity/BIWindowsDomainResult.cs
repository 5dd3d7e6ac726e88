/*
 * Result wrapping the Windows domains found, as a BEWindowsDomainCollection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIWindowsDomainResult : BusinessResult
    {

        public BEWindowsDomainCollection WindowsDomains { get; set; }
    }
}
