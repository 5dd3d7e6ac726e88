/*
 * Snapshot of a system's state. It holds the database instance and type, the File and common data
 * versions, flags for whether the system area, the system info and the AppAdmin and AppUser
 * entries were found, the public system info, the collation and the default data path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BISystemStatusResult : BusinessResult
    {
        public string AppId { get; set; }
        public string BusinessValue { get; set; }
        public string DatabaseInstance { get; set; }
        public string DatabaseType { get; set; }
        public string FileProgramVersion { get; set; }
        public string FileAreaDataVersion { get; set; }
        public string FileSystemDataVersion { get; set; }
        public string FileCommonDataVersion { get; set; }
        public bool SystemAreaFound { get; set; }
        public bool AppSystemInfoFound { get; set; }
        public BECommonPublicSystemInfo PublicSystemInfo { get; set; }
        public string CommonDataVersion { get; set; }
        public bool AppAdminOriginalFound { get; set; }
        public bool AppAdminOSFound { get; set; }
        public bool AppUserOriginalFound { get; set; }
        public bool AppUserOSFound { get; set; }
        /// <summary>
        /// Collation uses the DatabaseCollationType enum rather than a number.
        /// </summary>
        public DatabaseCollationType Collation { get; set; }
        public string DefaultDataPath { get; set; }
    }
}
