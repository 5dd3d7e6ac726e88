/*
 * Declares the data area management contract: creating, modifying, erasing, searching, locking and
 * reassigning company chain ids. Almost every member returns a result wrapper. GetByName_Internal
 * and GetAll_Internal instead return entities directly, so callers get no result status from them.
 * Creation and erasure are each split into a first call and a matching Complete call. The Complete
 * call takes only the data area name.
 */
using System;
using System.Collections.Generic;
using TORMETO.Saas.Client;
using TORMETO.Saas.Contract;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonDataArea
    {
        //制御系
        BusinessEntityResult<BECommonDataArea> Create(BECommonDataAreaSetup beSetup);
        /// <summary>
        /// CompleteCreation receives only the data area name, so whatever Create set up has to be
        /// found again through that name.
        /// </summary>
        BusinessEntityResult<BECommonDataArea> CompleteCreation(string dataArea);
        /// <summary>
        /// Builds a data area from an existing database name plus creation options instead of from
        /// a setup entity like Create.
        /// </summary>
        BusinessEntityResult<BECommonDataArea> CreateByDatabase(string database, DataAreaCreationOptions options);
        BusinessEntityResult<BECommonDataArea> Modify(BECommonDataArea beDataArea);
        BusinessResult Erase(string dataArea);
        BusinessResult CompleteErasure(string dataArea);
        BusinessResult EraseByDatabase(string database);
        /// <summary>
        /// A separate erase-by-database entry point that takes the same single database name as
        /// EraseByDatabase.
        /// </summary>
        BusinessResult EraseByDatabaseForOtherApp(string database);

        BusinessEntityResult<List<BECommonDataArea>> Find(BECommonDataAreaCondition beCondition);
        BusinessEntityResult<List<BECommonDataAreaAddin>> FindAddins(string dataArea);
        BusinessEntityResult<List<BECommonDataAreaAddin>> FindLegacyAddins(string appId, string dataArea);

        /// <summary>
        /// Takes the same condition type as Find, so both can be driven by one condition object.
        /// </summary>
        BusinessEntityResult<List<BECommonDataArea>> Find_Internal(BECommonDataAreaCondition beCondition);
        /// <summary>
        /// The status filter is nullable here and in the other status-taking lookups below, so a
        /// caller may pass null instead of a status value.
        /// </summary>
        BusinessEntityResult<List<BECommonDataArea>> FindByCompany_Internal(Guid companyChainId, DataAreaStatus? status);
        BusinessEntityResult<List<BECommonDataArea>> FindLegacies_Internal(string unitId, DataAreaStatus? status);
        BusinessEntityResult<List<BECommonDataArea>> FindByDatabase(); // 現在の接続中のデータベースに対応するエリアを検索する
        BusinessEntityResult<List<BECommonDataArea>> FindDatabasesByAppId(string appId);

        BusinessBoolResult Exists(string dataArea);
        BusinessBoolResult ExistsCompany(Guid companyChainId);

        BusinessResult Lock(string dataArea);   // システム間連携で使用します
        BusinessResult Unlock(string dataArea); // システム間連携で使用します

        /// <summary>
        /// ignoreUnitId is optional and defaults to false.
        /// </summary>
        BECommonDataArea GetByName_Internal(string dataArea, DataAreaStatus? status, bool ignoreUnitId = false);
        List<BECommonDataArea> GetAll_Internal(DataAreaStatus? status);

        BusinessResult CorrectAreaUsers_Internal(string dataArea, bool asAreaAdmin);
        BusinessResult ModifyCompanyChainId(string dataArea, Guid companyChainId);
        /// <summary>
        /// Takes a list of target company chain ids and a single replacement id, unlike
        /// ModifyCompanyChainId, which works on one data area.
        /// </summary>
        BusinessResult BatchModifyCompanyChainIds(List<Guid> targetCompanyChainIds, Guid modifiedCompanyChainId);
        BusinessResult ReconfigureCompaniesByName();
        BusinessEntityResult<List<BECommonDataArea>> BatchModifyGroupCompanies_Internal(List<BECommonDataArea> beGroupCompanyDataAreas);

        BusinessResult RenewLocalDbId(string dataArea);

        BusinessResult LockForConvert(Guid companyChainId, string triggerDataArea);   // 会社単位を統合するときに使用します
        BusinessResult UnlockForConvert(Guid companyChainId, string triggerDataArea); // 会社単位を統合するときに使用します
        BusinessEntityResult<BECommonDataArea> Convert(BECommonDataAreaSetup beSetup);

        // リカバリ
        BusinessResult ValidateRecoveryTarget(string backupDataVersion, Guid backupCompanyChainId);

        /// <summary>
        /// Returns an integer result rather than plain status, taking the data area plus the old
        /// and new server names.
        /// </summary>
        BusinessIntResult ChangeEDocServerName(string dataArea, string oldName, string newName);
    }

    /// <summary>
    /// Because this sub-interface is internal, only code in the same assembly can reach
    /// GetAllForOtherApp_Internal, and only by casting a public IBCCommonDataArea reference to it.
    /// </summary>
    internal interface IBCCommonDataAreaInternal : IBCCommonDataArea
    {
        List<BECommonDataArea> GetAllForOtherApp_Internal(DataAreaStatus? status, string unitId);
    }
}
