/*
 * Result of logging on to a data area: its data version range, the add-ins available there, and
 * the area user with that user's launch permissions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BICommonLogOnDataAreaResult : BusinessResult
    {
        public string MaxDataVersion { get; set; }
        public string MinDataVersion { get; set; }
        public List<BECommonDataAreaAddin> Addins { get; set; }
        public BECommonAreaUser AreaUser { get; set; }
        public BECommonProgramLevel AreaUserLaunchPerms { get; set; }
    }
}
