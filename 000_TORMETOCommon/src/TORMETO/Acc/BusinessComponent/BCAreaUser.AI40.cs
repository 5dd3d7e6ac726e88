/*
 * Locks and edits the accounting side of a data-area user. Get reads the merged user through this
 * class's Find and, with forUpdate, locks it under ExclusiveName and the user Id; Modify writes
 * two fields onto the stored accounting row and can release that same lock.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCAreaUser
    {
        /// <summary>排他制御レコードの名前</summary>
        public const string ExclusiveName = BEAreaUser.PhysicalTableName;

        /// <summary>利用者を返します。forUpdate なら利用者をロックします（ほかで変更中ならエラー）。</summary>
        public virtual BusinessEntityWithLockResult<BEAreaUser> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BEAreaUser>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Find returns only users that have both common and accounting rows, so a user without
            // an accounting row is reported as deleted here.
            BEAreaUser areaUser = this.Find(new BEAreaUserCondition { Id = id }).Target.FirstOrDefault();
            if (areaUser == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Modify, "BCARU", "利用者");
            }
            if (forUpdate)
            {
                // A lock failure is reported directly with Fault status and a fixed message, not
                // through MasterRecordTools, and Target stays unset.
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = ExclusiveName, TargetId = id });
                if (lockResult.LockedRecord == null)
                {
                    result.Status = BusinessStatus.Fault;
                    result.ErrorMessage = "利用者は他で変更中です。";
                    return result;
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            result.Target = areaUser;
            return result;
        }

        /// <summary>
        /// 利用者の会計区分と事業グループを更新し、更新後の利用者を返します（他で削除・変更されていればエラー）。
        /// withUnlock なら利用者のロックを解きます。
        /// </summary>
        public virtual BusinessEntityResult<BEAreaUser> Modify(BEAreaUser areaUser, bool withUnlock)
        {
            var result = new BusinessEntityResult<BEAreaUser>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var daAccAreaUser = new DAAccAreaUser();
            // The stored row is read and only MgrId and BuGroupId are copied onto it, so the other
            // accounting columns keep their stored values.
            BEAccAreaUser accUser = daAccAreaUser.Select(new BEAccAreaUserCondition { Id = areaUser.Id, IdOperator = WhereQueryOperator.Equal }, true).FirstOrDefault();
            if (accUser == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Modify, "BCARU", "利用者");
            }
            accUser.MgrId = areaUser.MgrId;
            accUser.BuGroupId = areaUser.BuGroupId;
            int updatedCount;
            daAccAreaUser.Update(accUser, out updatedCount);
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.Modify, "BCARU", "利用者");
            }
            // The unlock comes only after a successful update; on either error return the lock
            // stays held.
            if (withUnlock)
            {
                new BCExclusiveRecord().Unlock(new BEExclusiveRecord { Name = ExclusiveName, TargetId = areaUser.Id });
            }
            // The result is re-read through Find so it carries the merged common and accounting
            // fields.
            result.Target = this.Find(new BEAreaUserCondition { Id = areaUser.Id }).Target.FirstOrDefault();
            return result;
        }
    }
}
