/*
 * Forwards allocation slip operations to BCJournalAllocation, building a new component inside each
 * lambda that CPInProcess.Call runs under the caller id. Every argument is passed on unchanged.
 * The class declares no fields, so one instance keeps nothing between calls and behaves like any
 * other.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [仕訳配賦] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPJournalAllocation
    {
        /// <summary>配賦伝票を登録します。</summary>
        public virtual BusinessEntityAllocationResult<BEInputAllocation> Create(string callerId, BEInputAllocation allocation)
        {
            return CPInProcess.Call(callerId, () => new BCJournalAllocation().Create(allocation));
        }

        /// <summary>配賦伝票をまとめて登録します。</summary>
        public virtual BusinessEntityAllocationResult<List<BusinessEntityResult<BEInputAllocation>>> BatchCreate(string callerId, List<BEInputAllocation> allocations)
        {
            // The whole list goes to a single BatchCreate call on one component. The result wraps
            // a list of per-entity BusinessEntityResult values, so callers can inspect each entry
            // on its own.
            return CPInProcess.Call(callerId, () => new BCJournalAllocation().BatchCreate(allocations));
        }

        /// <summary>配賦伝票を更新します。withUnlock なら伝票のロックを解きます。</summary>
        public virtual BusinessEntityAllocationResult<BEInputAllocation> Modify(string callerId, BEInputAllocation allocation, bool withUnlock)
        {
            // withUnlock is forwarded unchanged, and BCJournalAllocation.Modify decides whether
            // the lock is released.
            return CPInProcess.Call(callerId, () => new BCJournalAllocation().Modify(allocation, withUnlock));
        }

        /// <summary>配賦伝票を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEInputAllocation allocation)
        {
            return CPInProcess.Call(callerId, () => new BCJournalAllocation().Erase(allocation));
        }

        /// <summary>配賦伝票を取得します。forUpdate なら伝票をロックします。</summary>
        public virtual BusinessEntityWithLockListResult<BEInputAllocation> Get(string callerId, int id, bool forUpdate)
        {
            // Unlike CPJournal.Get, this takes only an id and forUpdate, and returns a
            // BusinessEntityWithLockListResult instead of a single-entity lock result.
            return CPInProcess.Call(callerId, () => new BCJournalAllocation().Get(id, forUpdate));
        }

        /// <summary>条件に合う配賦伝票の一覧を取得します。</summary>
        public virtual BusinessEntityResult<List<BEInputSlipAllocation>> Find(string callerId, BEInputSlipAllocationCondition condition)
        {
            // Find works with BEInputSlipAllocationCondition and BEInputSlipAllocation. These are
            // different entity types from the BEInputAllocation used by Create, Modify, Erase and
            // Get.
            return CPInProcess.Call(callerId, () => new BCJournalAllocation().Find(condition));
        }
    }
}
