/*
 * Declares the system-wide administration contract. It covers system and application setup, user
 * existence checks, single-setting Modify calls, licenses, configuration, add-ins, public API
 * activation and storage usage. The result type of each call matches what it carries back:
 * BusinessResult for status only, and BusinessEntityResult, BusinessBoolResult or
 * BusinessStringResult when data comes back. The internal sub-interface adds three lookups. Two of
 * them return plain values, and GetAddinInfos_Internal narrows the public GetAddinInfos by an app
 * id.
 */
using System.Collections.Generic;
using TORMETO.Saas.Contract;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonSystem
    {
        BIAppConfigurationResult GetAppConfiguration();
        BIDatabaseCertificationsResult CheckDatabaseCertifications(string serverName);
        BISystemStatusResult CheckSystemInitialStatus(BECommonSystemStatus beStatus);
        BusinessResult CreateCommonBuiltinLogin(BECommonDbConnection beConnection);
        BusinessResult CreateSystem(BECommonSystemSetup beSetup);
        BusinessResult InitializeAppSystem(BECommonSystemInit beSystemInit);
        BusinessResult AddinAppPrograms(BECommonSystemInit beSystemInit);
        BISystemUserExistResult ExistSystemUser(ApplicationCertifyType appCert, string userId, string password);
        /// <summary>
        /// The passwordless check takes a challenge code and a signature code in place of the
        /// password. It returns the same result type as ExistSystemUser, so callers can handle both
        /// alike.
        /// </summary>
        BISystemUserExistResult ExistSystemUserPasswordless(ApplicationCertifyType appCert, string userId, string challangeCode, string signatureCode);
        BusinessResult ActivateApplication(BECommonAppActivation beAppActivation);
        BISystemVersionResult UpdateSystemVersion(BECommonSystemVersion beVersion);
        BusinessResult ConvertSystem();

        /// <summary>
        /// Each Modify call from here on changes one kind of system setting and takes only that
        /// setting's values, so changing several settings takes several calls.
        /// </summary>
        BusinessResult ModifySystemUserPolicy(BECommonSystemUserPolicy beSystemUserPolicy);
        BusinessResult ModifyLogOnUserInputType(LogOnUserInputType logOnStyle);
        BusinessResult ModifyProgramVersionUpdateAuthority(ProgramVersionUpdateAuthority versionUpAuthority);
        BusinessResult ModifyOperationLogLimit(int systemLimit, int areaLimit, OperationLogNoticeTarget noticeTarget);
        BusinessResult ModifySystemAdminAuthority(SystemAdminAuthority sysAdminAuth);
        BusinessResult ModifyAreaUserCreateLimit(AreaUserCreateLimit areaUserCreateLimit);
        BusinessResult ModifyClientUpdateManageStatus(ClientUpdateManageStatus clientUpdateManageStatus);
        BusinessResult ModifyPasswordlessAuthentication(PasswordlessAuthEnabled passwordlessAuthEnabled, PasswordlessAuthRequired passwordlessAuthRequired);
        BusinessResult ModifyDataFolderPath(string dataFolderPath);
        BusinessResult ModifyMultiFactorAuthService(MultiFactorAuthService multiFactorAuth, OneTimePasswordRequired oneTimePasswordRequired);
        BusinessResult ModifyLicenseKey(string module, string licenseKey);
        /// <summary>
        /// Extends ModifyLicenseKey for the same module with a list of option licenses.
        /// </summary>
        BusinessResult ModifyLicenseKeyset(string module, string licenseKey, List<BECommonOptionLicense> beOptionLicenses);

        BusinessStringResult CopyAppPatternSettings(BEAppPatternSettingsCopyCondition beCondition);
        BusinessEntityResult<List<BEAppPatternSettingsCopy>> GetAppPatternSettingsCopyTypes();

        BusinessEntityResult<BECommonPublicSystemInfo> GetPublicSystemInfo(string appAlias);
        BusinessEntityResult<BECommonSystemInfo> GetSystemInfo();
        BusinessEntityResult<BECommonSystemUserPolicy> GetSystemUserPolicy();
        /// <summary>
        /// Both option lookups address an option by module name plus an integer index.
        /// </summary>
        BusinessBoolResult GetOptionLicenseStatus(string moduleName, int index);
        BusinessIntResult GetOptionCalCount(string moduleName, int index);
        BusinessStringResult GetMenuConfiguration();

        /// <summary>
        /// Reading returns a list filtered by module and config name, while
        /// SetAppConfigurationSetting writes one entry given as a whole configuration entity.
        /// </summary>
        BusinessEntityResult<List<BECommonConfiguration>> GetAppConfigurationSettings(string moduleName, string configName);
        BusinessResult SetAppConfigurationSetting(BECommonConfiguration beConfiguration);

        BusinessEntityResult<List<BECommonAddinInfo>> GetAddinInfos();
        BusinessResult CleanupAddinInfo(string addinId);
        BusinessResult DeployAddinScripts();

        /// <summary>
        /// Activation and erasure take the same activation entity, while QueryApiActivation looks
        /// one up by vendor id alone.
        /// </summary>
        BusinessResult ActivatePublicApi(BECommonApiActivation beApiActivation);
        BusinessResult EraseApiActivation(BECommonApiActivation beApiActivation);
        BusinessEntityResult<List<BECommonApiActivation>> GetApiActivations();
        BusinessEntityResult<BECommonApiActivation> QueryApiActivation(string vendorId);
        BusinessResult VerifyPublicApiRequirement(string apiLicenseKey);

        BusinessResult PublishCal(string targetAppId);
        BusinessResult EraseSystem();

        /// <summary>
        /// Both this call and DetachAppSystemDatabase take an IntDate and a hashed password
        /// alongside their target. Finding returns database names as a list of strings.
        /// </summary>
        BusinessResult<List<string>> FindAppSystemDatabases(IntDate date, string hashedPassword, string unitId);
        BusinessResult DetachAppSystemDatabase(IntDate date, string hashedPassword, string databaseName);

        BIStorageUsageResult CalculateStorageUsage(BECommonUserDataSizeCondition beCondition);
    }

    /// <summary>
    /// Internal to this assembly; GetAddinInfos_Internal takes an app id that the public
    /// GetAddinInfos does not.
    /// </summary>
    internal interface IBCCommonSystemInternal : IBCCommonSystem
    {
        SystemAdminAuthority GetSystemAdminAuthority_Internal();
        BusinessEntityResult<List<BECommonAddinInfo>> GetAddinInfos_Internal(string appId);
        string GetUnitId_Internal(string appId);
    }
}
