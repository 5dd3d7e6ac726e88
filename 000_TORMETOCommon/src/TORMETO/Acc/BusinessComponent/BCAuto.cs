/*
 * Reads and maintains automatic journal entry master records through DAAuto, with errors built by
 * MasterRecordTools under the code BCAUT. Each method opens a data session if none is open, checks
 * in order and returns at the first failure. Get with forUpdate is where the exclusive lock is
 * taken, while Modify, ChangeCode and Erase judge concurrent changes only from the row counts of
 * the data access.
 */
using System.Linq;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [自動仕訳] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public partial class BCAuto : BusinessComponentBase
    {
        /// <summary>条件に合う自動仕訳を返します。</summary>
        public virtual BusinessEntityResult<List<BEAuto>> Find(BEAutoCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAuto>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The condition is passed to SelectWrapper unchanged; Get and the code checks use the
            // same select.
            result.Target = new DAAuto().SelectWrapper(condition);
            return result;
        }
    

        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCAUT";

        /// <summary>自動仕訳を取得します。forUpdate なら自動仕訳をロックします（他でロック中ならエラー）。</summary>
        public virtual BusinessEntityWithLockResult<BEAuto> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BEAuto>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A lookup by Id; no match leaves Target null and is reported as deleted before any
            // lock is tried.
            result.Target = new DAAuto().SelectWrapper(new BEAutoCondition { Id = id }).FirstOrDefault();
            if (result.Target == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Get, Code, BEAuto.MasterName);
            }
            if (forUpdate)
            {
                // Locking is keyed by the physical table name and the Id; a null LockedRecord
                // means the lock was not obtained.
                BIExclusiveRecordResult lockResult = MasterRecordTools.Lock(BEAuto.PhysicalTableName, id);
                if (lockResult.LockedRecord == null)
                {
                    return MasterRecordTools.Locked(result, FunctionType.Get, Code, BEAuto.MasterName);
                }
                // Copied only when the lock was taken.
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            return result;
        }

        /// <summary>自動仕訳を登録します（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEAuto> Create(BEAuto entity)
        {
            var result = new BusinessEntityResult<BEAuto>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Any record already holding the code, whatever its Id, blocks creation.
            if (new DAAuto().SelectWrapper(new BEAutoCondition { Code = entity.Code }).Count > 0)
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.Create, Code, BEAuto.MasterName);
            }
            result.Target = new DAAuto().InsertWrapper(entity);
            return result;
        }

        /// <summary>自動仕訳を更新します（他で変更・削除されていればエラー）。</summary>
        public virtual BusinessEntityResult<BEAuto> Modify(BEAuto entity)
        {
            var result = new BusinessEntityResult<BEAuto>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            int updatedCount;
            result.Target = new DAAuto().UpdateWrapper(entity, out updatedCount);
            // Zero updated rows is reported as an edit made elsewhere.
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.Modify, Code, BEAuto.MasterName);
            }
            return result;
        }

        /// <summary>自動仕訳のコードを変えます（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEAuto> ChangeCode(BEAuto entity)
        {
            var result = new BusinessEntityResult<BEAuto>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Only another Id holding the code counts: entity Id 5 keeping code A01 passes, but a
            // match on Id 9 fails.
            if (new DAAuto().SelectWrapper(new BEAutoCondition { Code = entity.Code }).Exists(item => item.Id != entity.Id))
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.ChangeCode, Code, BEAuto.MasterName);
            }
            int updatedCount;
            // The code change is written with the same UpdateWrapper as Modify and checked by its
            // updated count.
            result.Target = new DAAuto().UpdateWrapper(entity, out updatedCount);
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.ChangeCode, Code, BEAuto.MasterName);
            }
            return result;
        }

        /// <summary>自動仕訳を削除します（他で削除されていればエラー）。</summary>
        public virtual BusinessResult Erase(BEAuto entity)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A zero delete count is reported as deleted elsewhere.
            if (new DAAuto().DeleteWrapper(entity) == 0)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Erase, Code, BEAuto.MasterName);
            }
            return result;
        }
}
}
