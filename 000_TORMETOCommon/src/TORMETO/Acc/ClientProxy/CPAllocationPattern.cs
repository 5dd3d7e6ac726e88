/*
 * Client-side calls for allocation patterns. Every method creates a new BCAllocationPattern, runs
 * exactly one of its methods inside CPInProcess.Call together with callerId, and returns that
 * result untouched, so no state is kept between calls. Find and FindHeader share the same
 * condition and result types and differ only in the component method they reach. Each method is
 * virtual, so a subclass can replace any single call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦パターン] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPAllocationPattern
    {
        /// <summary>条件に合う配賦パターンを返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationPattern>> Find(string callerId, BEAllocationPatternCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().Find(condition));
        }
    

        /// <summary>配賦パターンを取得します。forUpdate ならロックします。</summary>
        public virtual BusinessEntityWithLockResult<BEAllocationPattern> Get(string callerId, int id, bool forUpdate)
        {
            // forUpdate is passed through as given. Any lock comes back only inside the WithLock
            // result, never in this proxy.
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().Get(id, forUpdate));
        }

        /// <summary>配賦パターンを登録します。</summary>
        public virtual BusinessEntityResult<BEAllocationPattern> Create(string callerId, BEAllocationPattern entity)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().Create(entity));
        }

        /// <summary>配賦パターンを更新します。</summary>
        public virtual BusinessEntityResult<BEAllocationPattern> Modify(string callerId, BEAllocationPattern entity)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().Modify(entity));
        }

        /// <summary>配賦パターンのコードを変えます。</summary>
        public virtual BusinessEntityResult<BEAllocationPattern> ChangeCode(string callerId, BEAllocationPattern entity)
        {
            // Uses the same entity type as Modify but goes to the component's ChangeCode, so a
            // code change never runs through Modify.
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().ChangeCode(entity));
        }

        /// <summary>配賦パターンを削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEAllocationPattern entity)
        {
            // Returns a plain BusinessResult, so no entity comes back after deletion.
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().Erase(entity));
        }

        /// <summary>条件に合う配賦パターン（見出しだけ）を取得します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationPattern>> FindHeader(string callerId, BEAllocationPatternCondition condition)
        {
            // Same condition and list types as Find, but routed to the component's FindHeader.
            return CPInProcess.Call(callerId, () => new BCAllocationPattern().FindHeader(condition));
        }
}
}
