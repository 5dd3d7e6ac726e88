/*
 * Reads and saves each user's initial department for input. Get can first take an exclusive-record
 * lock named ExclusiveName keyed by the area user ID. If that lock is refused it returns a fault
 * with no rows. Modify writes by trying an update first and inserting only when no row was
 * changed, so one call covers both new and existing records.
 */
using TORMETO.BaseFramework.DataAccess;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [入力初期部門] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCInitialBu : BusinessComponentBase
    {
        /// <summary>条件に合う入力初期部門を返します。</summary>
        public virtual BusinessEntityResult<List<BEInitialBu>> Find(BEInitialBuCondition condition)
        {
            var result = new BusinessEntityResult<List<BEInitialBu>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAInitialBu().Select(condition);
            return result;
        }
    

        /// <summary>排他制御レコードの名前</summary>
        public const string ExclusiveName = "InitialBu";

        /// <summary>ユーザーの入力初期部門を返します。forUpdate ならユーザーの入力初期部門をロックします。</summary>
        public virtual BusinessEntityWithLockResult<List<BEInitialBu>> Get(int areaUserId, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<List<BEInitialBu>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            if (forUpdate)
            {
                // The lock is per user, with TargetId set to areaUserId. Two screens editing the
                // same user's initial departments collide, while different users do not.
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = ExclusiveName, TargetId = areaUserId });
                // A null LockedRecord means another process holds the lock. The method stops
                // before reading, so Target stays unset and the caller receives only Fault and the
                // message.
                if (lockResult.LockedRecord == null)
                {
                    result.Status = BusinessStatus.Fault;
                    result.ErrorMessage = "入力初期部門は他で変更中です。";
                    return result;
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            result.Target = new DAInitialBu().Select(new BEInitialBuCondition { AreaUserId = areaUserId });
            return result;
        }

        /// <summary>入力初期部門（ユーザーと会計区分ごと）を更新し、まだなければ追加して、登録したものを返します。</summary>
        public virtual BusinessEntityResult<BEInitialBu> Modify(BEInitialBu initialBu)
        {
            var result = new BusinessEntityResult<BEInitialBu>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var daInitialBu = new DAInitialBu();
            int updatedCount;
            // The update reports how many rows it changed. Zero means no record exists yet for
            // this user and accounting division, so the insert result replaces the update result
            // as Target.
            result.Target = daInitialBu.Update(initialBu, out updatedCount);
            if (updatedCount == 0)
            {
                result.Target = daInitialBu.Insert(initialBu);
            }
            return result;
        }
}
}
