/*
 * Reports which authentication methods a database server accepts, or flags that the server was not
 * found or allows only integrated security.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIDatabaseCertificationsResult : BusinessResult
    {

        public AvailableDatabaseCertifications AvailableCertifications { get; set; }
        public bool ServerNotFound { get; set; }
        public bool IsIntegratedSecurityOnly { get; set; }
    }
}
