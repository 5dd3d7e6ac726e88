/*
 * Result of a Windows user query that can return a single user, a user list and a domain list
 * together, plus a string BusinessValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIWindowsUserQueryResult : BusinessResult
    {
        public string BusinessValue { get; set; }
        public BEWindowsUser User { get; set; }
        public BEWindowsDomainCollection WindowsDomains { get; set; }
        public BEWindowsUserCollection WindowsUsers { get; set; }
    }
}
