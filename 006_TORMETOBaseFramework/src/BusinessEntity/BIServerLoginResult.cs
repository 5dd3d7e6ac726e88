/*
 * Result wrapping the collection of database server logins returned by a query.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIServerLoginResult : BusinessResult
    {

        public BEServerLoginCollection ServerLogins { get; set; }
    }
}
