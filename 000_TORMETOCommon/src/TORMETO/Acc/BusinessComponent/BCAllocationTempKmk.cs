/*
 * Reads and rewrites the allocation temporary-account list as a whole. Get optionally locks the
 * table under Id 0 before reading, and BatchModify compares the given list against the stored rows
 * by Id to update, insert and, if asked, delete.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [配賦仮科目] のビジネス コンポーネントです。配賦仮科目は一覧で読み書きし、ロックは表全体 (ID 0) にかけます。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCAllocationTempKmk : BusinessComponentBase
    {
        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCATK";

        /// <summary>配賦仮科目の一覧を返します。forUpdate ならロックします（他でロック中ならエラー）。</summary>
        public virtual BusinessEntityWithLockResult<List<BEAllocationTempKmk>> Get(bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<List<BEAllocationTempKmk>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            if (forUpdate)
            {
                // The lock is taken before the read, so with forUpdate a lock failure returns
                // without reading any rows.
                BIExclusiveRecordResult lockResult = MasterRecordTools.Lock(BEAllocationTempKmk.PhysicalTableName, 0);
                if (lockResult.LockedRecord == null)
                {
                    return MasterRecordTools.Locked(result, FunctionType.Get, Code, BEAllocationTempKmk.MasterName);
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            result.Target = new DAAllocationTempKmk().Select(new BEAllocationTempKmkCondition(), false);
            return result;
        }

        /// <summary>
        /// 配賦仮科目の一覧を書き込みます: 登録済み (ID あり) のものは更新し、ないものは登録します。
        /// deleteOthers なら一覧にない登録済みのものを削除します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEAllocationTempKmk>> BatchModify(List<BEAllocationTempKmk> list, bool deleteOthers)
        {
            var result = new BusinessEntityResult<List<BEAllocationTempKmk>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var dataAccess = new DAAllocationTempKmk();
            // A null list acts as empty: with deleteOthers every stored row is deleted, otherwise
            // nothing is written.
            list = list ?? new List<BEAllocationTempKmk>();
            List<BEAllocationTempKmk> stored = dataAccess.Select(new BEAllocationTempKmkCondition(), true);
            // Ids decide the path: with stored Ids 1, 2, 3 and list Ids 2 and 0, Id 2 is updated
            // and Id 0 is inserted, and deleteOthers then removes 1 and 3.
            var storedIds = new HashSet<int>(stored.Select(entity => entity.Id));
            foreach (BEAllocationTempKmk entity in list)
            {
                if (storedIds.Contains(entity.Id))
                {
                    int updatedCount;
                    // updatedCount is not examined here.
                    dataAccess.Update(entity, out updatedCount);
                }
                else
                {
                    dataAccess.Insert(entity);
                }
            }
            if (deleteOthers)
            {
                var keptIds = new HashSet<int>(list.Select(entity => entity.Id));
                List<BEAllocationTempKmk> others = stored.Where(entity => !keptIds.Contains(entity.Id)).ToList();
                if (others.Count > 0)
                {
                    dataAccess.BatchDelete(others);
                }
            }
            // The list as given, or the empty list from a null input, is returned without
            // re-reading.
            result.Target = list;
            return result;
        }
    }
}
