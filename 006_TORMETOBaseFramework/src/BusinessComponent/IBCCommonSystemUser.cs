/*
 * Declares system user management: create, modify, erase, search, count, password changes,
 * disabling, and locking. Lock works on one user record and returns an exclusive record result.
 * LockForIntegration returns an exclusive process result, and each has its own Unlock taking an
 * integer id.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonSystemUser
    {
        BusinessEntityResult<BECommonSystemUser> Create(BECommonSystemUser beSystemUser);
        BusinessEntityResult<BECommonSystemUser> CreateAdmin_Internal(BECommonSystemUser beSystemUser);
        BusinessResult GrantAdmin_Internal(BECommonSystemUser beSystemUser);

        BusinessEntityResult<BECommonSystemUser> Modify(BECommonSystemUser beSystemUser);
        BusinessResult Erase(BECommonSystemUser beSystemUser);

        BusinessEntityResult<List<BECommonSystemUser>> Find(BECommonSystemUserCondition beCondition);
        BusinessEntityResult<List<BECommonSystemUserId>> FindValidUserIds(bool systemAdminOnly);
        BusinessEntityResult<List<BECommonSystemUser>> FindDream21Users();

        /// <summary>
        /// Get's forUpdate flag goes with the WithLock result type, the same pattern as the other
        /// Get members in these interfaces.
        /// </summary>
        BusinessEntityWithLockResult<BECommonSystemUser> Get(string userId, bool forUpdate);
        /// <summary>
        /// Returns the salt for a user id as raw bytes.
        /// </summary>
        BusinessBytesResult GetSalt(string userId);
        BusinessIntResult GetCount(BECommonSystemUserCondition beCondition);

        BIExclusiveRecordResult Lock(string userId);
        BIExclusiveProcessResult LockForIntegration();
        BusinessResult Unlock(int id);
        BusinessResult UnlockForIntegration(int lockId);

        BECommonSystemUser GetLogOnUser_Internal();

        BusinessResult ChangePassword(string userId, string currentPassword, string newPassword);
        /// <summary>
        /// Returns the updated user entity, whereas ChangePassword returns status only, and takes
        /// one extra boolean flag.
        /// </summary>
        BusinessEntityResult<BECommonSystemUser> ChangePassword_Internal(string userId, string currentPassword, string newPassword, bool passwrodEnabled);
        BusinessResult Disable(string userId);
        string GetUserName_Internal(string userId);

        /// <summary>
        /// Both support calls take an IntDate and a hashed password, the same pair used by the
        /// system database calls.
        /// </summary>
        BusinessResult ModifyForSupport(IntDate date, string hashedPassword, BECommonSystemUserSupport beSystemUserSupport);
        BusinessEntityResult<List<BECommonSystemUserSupport>> FindForSupport(IntDate date, string hashedPassword);
    }

    /// <summary>
    /// Internal to this assembly; adds an entity-based Disable alongside the public one that takes
    /// a user id.
    /// </summary>
    internal interface IBCCommonSystemUserInternal : IBCCommonSystemUser
    {
        BusinessEntityResult<List<BECommonSystemUser>> Find_Internal(BECommonSystemUserCondition beCondition);
        BusinessResult Disable_Internal(BECommonSystemUser beSystemUser);
        BusinessResult CreateBuiltin_Internal(string userId);
        BusinessResult BatchModifyOtpUseDisabled_Internal();
    }
}
