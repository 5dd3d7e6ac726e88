/*
 * Business result that adds an application ID and a database instance name to BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIAppConfigurationResult : BusinessResult
    {

        public string AppId { get; set; }
        public string DatabaseInstance { get; set; }
    }
}
