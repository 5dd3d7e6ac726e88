/*
 * Unlike most results here, this derives from BusinessBoolResult; it adds a target name and a data
 * version range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIDataAreaVersionResult : BusinessBoolResult
    {
        public string MaxDataVersion { get; set; }
        public string MinDataVersion { get; set; }
        public string Target { get; set; }
    }
}
