using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUpdateDistribution : BusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string InstallMode { get; set; }
        public string Module { get; set; }
        public string PackageFilePath { get; set; }
        public string PackageHash { get; set; }
        public long PackageSize { get; set; }
        public string ProductNo { get; set; }
        public string ProgramVersion { get; set; }
        public string PublicRevision { get; set; }
        public string PublicVersion { get; set; }
        public string SerialNo { get; set; }
        public string Tel { get; set; }
        public string UpdateEntry { get; set; }
        public string UpdatePatch { get; set; }
        public UpdateProgramType UpdateProgramType { get; set; }
        public bool IsPackageRegisted { get; set; }
    }
}
