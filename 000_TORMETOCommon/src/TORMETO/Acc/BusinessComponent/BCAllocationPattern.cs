/*
 * Reads and maintains allocation-pattern master records through DAAllocationPattern, with errors
 * built by MasterRecordTools under the code BCALP. It follows the same check-then-write order as
 * the other master components, with three differences: Create goes through a one-item batch
 * insert, ChangeCode calls the data access's own ChangeCode instead of the general update, and
 * FindHeader reads with Select while Find and the other lookups use SelectWrapper. Each method
 * opens a data session if none is open.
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
    /// [配賦パターン] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCAllocationPattern : BusinessComponentBase
    {
        /// <summary>条件に合う配賦パターンを返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationPattern>> Find(BEAllocationPatternCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAllocationPattern>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The wrapper select used here is the same one that Get and the code checks use.
            result.Target = new DAAllocationPattern().SelectWrapper(condition);
            return result;
        }
    

        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCALP";

        /// <summary>配賦パターンを取得します。forUpdate なら配賦パターンをロックします（他でロック中ならエラー）。</summary>
        public virtual BusinessEntityWithLockResult<BEAllocationPattern> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BEAllocationPattern>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Zero matches leave Target null and end in a deletion error before any lock is tried.
            result.Target = new DAAllocationPattern().SelectWrapper(new BEAllocationPatternCondition { Id = id }).FirstOrDefault();
            if (result.Target == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Get, Code, BEAllocationPattern.MasterName);
            }
            if (forUpdate)
            {
                // Locking is keyed by the physical table name and the pattern Id; a null
                // LockedRecord ends Get with a lock error.
                BIExclusiveRecordResult lockResult = MasterRecordTools.Lock(BEAllocationPattern.PhysicalTableName, id);
                if (lockResult.LockedRecord == null)
                {
                    return MasterRecordTools.Locked(result, FunctionType.Get, Code, BEAllocationPattern.MasterName);
                }
                // Set only when the lock was taken.
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            return result;
        }

        /// <summary>配賦パターンを登録します（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEAllocationPattern> Create(BEAllocationPattern entity)
        {
            var result = new BusinessEntityResult<BEAllocationPattern>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A count above zero for the new code stops the insert, whatever the Id of the record
            // that holds it.
            if (new DAAllocationPattern().SelectWrapper(new BEAllocationPatternCondition { Code = entity.Code }).Count > 0)
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.Create, Code, BEAllocationPattern.MasterName);
            }
            // InsertAllocationPattern wraps the entity in a one-item batch and returns the first
            // inserted item.
            result.Target = InsertAllocationPattern(entity);
            return result;
        }

        /// <summary>配賦パターンを更新します（他で変更・削除されていればエラー）。</summary>
        public virtual BusinessEntityResult<BEAllocationPattern> Modify(BEAllocationPattern entity)
        {
            var result = new BusinessEntityResult<BEAllocationPattern>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            int updatedCount;
            // Zero updated rows is treated as a change made elsewhere.
            result.Target = new DAAllocationPattern().UpdateWrapper(entity, out updatedCount);
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.Modify, Code, BEAllocationPattern.MasterName);
            }
            return result;
        }

        /// <summary>配賦パターンのコードを変えます（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEAllocationPattern> ChangeCode(BEAllocationPattern entity)
        {
            var result = new BusinessEntityResult<BEAllocationPattern>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Only a record with another Id holding the code counts as a clash, so re-saving the
            // pattern with its own code passes.
            if (new DAAllocationPattern().SelectWrapper(new BEAllocationPatternCondition { Code = entity.Code }).Exists(item => item.Id != entity.Id))
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.ChangeCode, Code, BEAllocationPattern.MasterName);
            }
            int updatedCount;
            // The code is written by the data access's ChangeCode rather than UpdateWrapper, and
            // its updated count is checked the same way as in Modify.
            result.Target = new DAAllocationPattern().ChangeCode(entity, out updatedCount);
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.ChangeCode, Code, BEAllocationPattern.MasterName);
            }
            return result;
        }

        /// <summary>配賦パターンを削除します（他で削除されていればエラー）。</summary>
        public virtual BusinessResult Erase(BEAllocationPattern entity)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A zero delete count is reported as deleted elsewhere.
            if (new DAAllocationPattern().DeleteWrapper(entity) == 0)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Erase, Code, BEAllocationPattern.MasterName);
            }
            return result;
        }

        /// <summary>配賦パターンを（配賦元・配賦先とともに）登録し、登録したものを返します。</summary>
        private static BEAllocationPattern InsertAllocationPattern(BEAllocationPattern entity)
        {
            // First expects the batch insert to return at least one item for the one-item list
            // passed in.
            return new DAAllocationPattern().BatchInsertWrapper(new List<BEAllocationPattern> { entity }).First();
        }

        /// <summary>条件に合う配賦パターン（見出しだけ、配賦元・配賦先なし）を返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationPattern>> FindHeader(BEAllocationPatternCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAllocationPattern>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Plain Select, unlike the SelectWrapper of Find; the condition is passed through
            // unchanged.
            result.Target = new DAAllocationPattern().Select(condition);
            return result;
        }
}
}
