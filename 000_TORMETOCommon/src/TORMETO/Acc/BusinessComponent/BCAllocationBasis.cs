/*
 * Reads and maintains allocation-basis master records through DAAllocationBasis, turning
 * not-found, duplicate-code, lock and zero-row outcomes into errors built by MasterRecordTools
 * under the code BCALB. Each method opens a data session if none is open, checks in order and
 * returns at the first failure. Get with forUpdate is where the exclusive lock is taken; Modify,
 * ChangeCode and Erase do not check the lock themselves and judge concurrent changes only from the
 * row counts the data access returns.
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
    /// [配賦基準] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCAllocationBasis : BusinessComponentBase
    {
        /// <summary>条件に合う配賦基準を返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationBasis>> Find(BEAllocationBasisCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAllocationBasis>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The condition is passed through unchanged; the same wrapper select also serves Get,
            // Create and ChangeCode below.
            result.Target = new DAAllocationBasis().SelectWrapper(condition);
            return result;
        }
    

        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCALB";

        /// <summary>配賦基準を取得します。forUpdate なら配賦基準をロックします（他でロック中ならエラー）。</summary>
        public virtual BusinessEntityWithLockResult<BEAllocationBasis> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BEAllocationBasis>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A lookup by Id; zero matches leave Target null and are reported as deleted.
            result.Target = new DAAllocationBasis().SelectWrapper(new BEAllocationBasisCondition { Id = id }).FirstOrDefault();
            if (result.Target == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Get, Code, BEAllocationBasis.MasterName);
            }
            if (forUpdate)
            {
                // The record is read before the lock is asked for, so a missing record reports
                // deletion even when forUpdate is set; a null LockedRecord means the lock was not
                // obtained.
                BIExclusiveRecordResult lockResult = MasterRecordTools.Lock(BEAllocationBasis.PhysicalTableName, id);
                if (lockResult.LockedRecord == null)
                {
                    return MasterRecordTools.Locked(result, FunctionType.Get, Code, BEAllocationBasis.MasterName);
                }
                // The lock record and repeat flag go back to the caller only when forUpdate is set
                // and the lock was taken.
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            return result;
        }

        /// <summary>配賦基準を登録します（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEAllocationBasis> Create(BEAllocationBasis entity)
        {
            var result = new BusinessEntityResult<BEAllocationBasis>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Any existing record with the same code, whatever its Id, blocks creation.
            if (new DAAllocationBasis().SelectWrapper(new BEAllocationBasisCondition { Code = entity.Code }).Count > 0)
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.Create, Code, BEAllocationBasis.MasterName);
            }
            result.Target = new DAAllocationBasis().InsertWrapper(entity);
            return result;
        }

        /// <summary>配賦基準を更新します（他で変更・削除されていればエラー）。</summary>
        public virtual BusinessEntityResult<BEAllocationBasis> Modify(BEAllocationBasis entity)
        {
            var result = new BusinessEntityResult<BEAllocationBasis>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            int updatedCount;
            result.Target = new DAAllocationBasis().UpdateWrapper(entity, out updatedCount);
            // Zero updated rows is reported as the record having been edited elsewhere.
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.Modify, Code, BEAllocationBasis.MasterName);
            }
            return result;
        }

        /// <summary>配賦基準のコードを変えます（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEAllocationBasis> ChangeCode(BEAllocationBasis entity)
        {
            var result = new BusinessEntityResult<BEAllocationBasis>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A clash counts only when another Id holds the code: for entity Id 5 with code A01, a
            // match on Id 5 alone passes, while a match on Id 7 fails.
            if (new DAAllocationBasis().SelectWrapper(new BEAllocationBasisCondition { Code = entity.Code }).Exists(item => item.Id != entity.Id))
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.ChangeCode, Code, BEAllocationBasis.MasterName);
            }
            int updatedCount;
            // The new code is written with the same UpdateWrapper that Modify uses, and its count
            // is checked the same way.
            result.Target = new DAAllocationBasis().UpdateWrapper(entity, out updatedCount);
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.ChangeCode, Code, BEAllocationBasis.MasterName);
            }
            return result;
        }

        /// <summary>配賦基準を削除します（他で削除されていればエラー）。</summary>
        public virtual BusinessResult Erase(BEAllocationBasis entity)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // DeleteWrapper returns the deleted row count; zero is reported as deleted elsewhere.
            if (new DAAllocationBasis().DeleteWrapper(entity) == 0)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Erase, Code, BEAllocationBasis.MasterName);
            }
            return result;
        }
}
}
