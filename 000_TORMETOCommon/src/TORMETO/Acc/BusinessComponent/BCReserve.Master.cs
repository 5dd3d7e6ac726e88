/*
 * Handles create, modify, code change, erase and cache sync for reservation slips. This is the
 * maintenance half of the partial BCReserve. Each method opens a data session if needed, then
 * either returns the written entity or reports a conflict through MasterRecordTools, tagged with
 * ReserveCode and BEReserve.MasterName. Code uniqueness is checked with a select before writing.
 * Concurrent edits are detected from a zero affected-row count returned by the data access layer.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCReserve
    {
        /// <summary>エラー コードの業務略称</summary>
        private const string ReserveCode = "BCRSV";

        /// <summary>予約伝票を登録します（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEReserve> Create(BEReserve entity)
        {
            var result = new BusinessEntityResult<BEReserve>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Any row already holding this code, whatever its Id, blocks creation.
            if (new DAReserve().SelectWrapper(new BEReserveCondition { Code = entity.Code }).Count > 0)
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.Create, ReserveCode, BEReserve.MasterName);
            }
            // The single entity goes through the batch insert, and the first element of the
            // returned list is taken as the created record.
            result.Target = new DAReserve().BatchInsertWrapper(new List<BEReserve> { entity })[0];
            return result;
        }

        /// <summary>予約伝票を更新します（他で変更・削除されていればエラー）。</summary>
        public virtual BusinessEntityResult<BEReserve> Modify(BEReserve entity)
        {
            var result = new BusinessEntityResult<BEReserve>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            int updatedCount;
            result.Target = new DAReserve().UpdateWrapper(entity, out updatedCount);
            // Zero updated rows means the record was changed or deleted since it was read.
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.Modify, ReserveCode, BEReserve.MasterName);
            }
            return result;
        }

        /// <summary>予約伝票のコードを変えます（コードが重なるときはエラー）。</summary>
        public virtual BusinessEntityResult<BEReserve> ChangeCode(BEReserve entity)
        {
            var result = new BusinessEntityResult<BEReserve>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Unlike Create, the entity's own row is excluded. For example, Id 5 with code "A"
            // passes if only Id 5 holds "A", but fails if Id 7 also holds it.
            if (new DAReserve().SelectWrapper(new BEReserveCondition { Code = entity.Code }).Exists(item => item.Id != entity.Id))
            {
                return MasterRecordTools.CodeNotUnique(result, FunctionType.ChangeCode, ReserveCode, BEReserve.MasterName);
            }
            int updatedCount;
            result.Target = new DAReserve().UpdateWrapper(entity, out updatedCount);
            // Even after the code check passes, the update can still find the row gone or changed,
            // and that case is reported separately.
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.ChangeCode, ReserveCode, BEReserve.MasterName);
            }
            return result;
        }

        /// <summary>予約伝票を削除します（他で削除されていればエラー）。</summary>
        public virtual BusinessResult Erase(BEReserve entity)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // DeleteWrapper returns the affected row count, and zero means the row was already
            // gone.
            if (new DAReserve().DeleteWrapper(entity) == 0)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Erase, ReserveCode, BEReserve.MasterName);
            }
            return result;
        }

        /// <summary>予約伝票のローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAReserve().SyncCache();
            return result;
        }
    }
}
