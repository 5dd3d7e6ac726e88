/*
 * Flat result that combines system status, version, user and storage-size fields. Several members
 * share names with BISystemStatusResult and BISystemUserExistResult but use simpler types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIStorageUsageResult : BusinessResult
    {
        public short AccountUse { get; set; }
        /// <summary>
        /// AppAdminOSFound and the other Found members are strings here, while BISystemStatusResult
        /// declares them as bool, so values cannot be copied across without conversion.
        /// </summary>
        public string AppAdminOSFound { get; set; }
        public string AppAdminOriginalFound { get; set; }
        public string AppId { get; set; }
        public string AppSystemInfoFound { get; set; }
        /// <summary>
        /// AppUserLevel and AccountUse are short here, whereas BISystemUserExistResult uses the
        /// SystemUserLevel and AccountUse enums.
        /// </summary>
        public short AppUserLevel { get; set; }
        public string AppUserOSFound { get; set; }
        public string AppUserOriginalFound { get; set; }
        public string AvailableCertifications { get; set; }
        public string BusinessValue { get; set; }
        /// <summary>
        /// Collation is a short here but a DatabaseCollationType in BISystemStatusResult.
        /// </summary>
        public short Collation { get; set; }
        public string CommonDataVersion { get; set; }
        public string DatabaseInstance { get; set; }
        public string DefaultDataPath { get; set; }
        public string FileAreaDataVersion { get; set; }
        public string FileCommonDataVersion { get; set; }
        public string FileProgramVersion { get; set; }
        public string FileSystemDataVersion { get; set; }
        public bool IsIntegratedSecurityOnly { get; set; }
        public bool LimitCountOver { get; set; }
        public string Name { get; set; }
        public bool PasswordlessAuthenticated { get; set; }
        public string ProgramVersion { get; set; }
        /// <summary>
        /// PublicSystemInfo is a string here, whereas BISystemStatusResult holds a
        /// BECommonPublicSystemInfo object.
        /// </summary>
        public string PublicSystemInfo { get; set; }
        public bool ServerNotFound { get; set; }
        public string ShortName { get; set; }
        public bool SimplifiedCalculation { get; set; }
        public string SystemAreaFound { get; set; }
        public string SystemDataVersion { get; set; }
        public bool SystemUserExist { get; set; }
        public string Target { get; set; }
        public List<BECommonUserDataSize> UserDataSizes { get; set; }
        public string UserId { get; set; }
        public bool ValidPassword { get; set; }
    }
}
