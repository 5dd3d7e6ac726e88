/*
 * Declares the backup code store for system users. Create and Erase are keyed by user id, while
 * Modify and Get take a code entity. Get's forUpdate flag selects the WithLock result type, and
 * Unlock releases by an integer id.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonSystemUserBackupCode
    {
        /// <summary>
        /// 個別利用者ごとにバックアップコードを作成して返します。
        /// 対象のユーザーIDを引数に指定します。
        /// </summary>
        /// <param name="userId">対象ユーザーID</param>
        /// <returns></returns>
        BusinessEntityResult<List<BECommonSystemUserBackupCode>> Create(string userId);

        /// <summary>
        /// バックアップコードに対して新しい値を適用する
        /// </summary>
        /// <param name="beSystemUserBackupCode">バックアップコード</param>
        /// <returns></returns>
        BusinessEntityResult<BECommonSystemUserBackupCode> Modify(BECommonSystemUserBackupCode beSystemUserBackupCode);

        /// <summary>
        /// ユーザーIDを指定してシステム利用者ごとのバックアップコードテーブルのレコードを削除する
        /// </summary>
        /// <param name="userId">対象ユーザーID</param>
        BusinessResult Erase(string userId);

        /// <summary>
        /// 条件を指定してバックアップコードテーブルのレコードを検索します。
        /// </summary>
        /// <param name="beCondition">指定する条件内容を格納したFormObject</param>
        BusinessEntityResult<List<BECommonSystemUserBackupCode>> Find(BECommonSystemUserBackupCodeCondition beCondition);

        /// <summary>
        /// Get needs a whole backup code entity rather than an id, so the caller must already have
        /// one, for example from Find.
        /// </summary>
        BusinessEntityWithLockResult<BECommonSystemUserBackupCode> Get(BECommonSystemUserBackupCode beSystemUserBackupCode, bool forUpdate);

        /// <summary>
        /// Unlock takes an integer id, not the entity that Get accepted.
        /// </summary>
        BusinessResult Unlock(int id);
    }
}
