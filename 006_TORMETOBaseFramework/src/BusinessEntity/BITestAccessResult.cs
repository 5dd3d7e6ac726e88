/*
 * Result of an access test. It derives from BusinessBoolResult and adds exception messages, flags
 * for a missing server or login, the server logins as one string, and a target.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BITestAccessResult : BusinessBoolResult
    {
        public string[] ExceptionMessages { get; set; }
        public bool LoginNotFound { get; set; }
        public string ServerLogins { get; set; }
        public bool ServerNotFound { get; set; }
        public string Target { get; set; }
    }
}
