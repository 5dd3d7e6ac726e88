using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonClientEnvironment : BusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string ComputerName { get; set; }
        public IntDate InstallDate { get; set; }
        public string InstallMode { get; set; }
        public string Module { get; set; }
        public string ProductName { get; set; }
        public string ProductNumber { get; set; }
        public string ProgramVersion { get; set; }
        public string PublicApiProgramVersion { get; set; }
        public string PublicBuild { get; set; }
        public string PublicRevision { get; set; }
        public string PublicVersion { get; set; }
        public string SetupType { get; set; }
        public string UpdatePatch { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
    }
}
