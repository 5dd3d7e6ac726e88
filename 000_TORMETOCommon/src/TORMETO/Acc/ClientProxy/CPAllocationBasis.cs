/*
 * Client-side calls for allocation-basis lookup and upkeep. Each method builds a new
 * BCAllocationBasis and runs one of its methods through CPInProcess.Call with the caller's id,
 * returning the component's result as it is. The class is partial and its methods are virtual, so
 * the async file's BeginFind reaches whichever Find override is in effect.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦基準] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPAllocationBasis
    {
        /// <summary>条件に合う配賦基準を返します。</summary>
        public virtual BusinessEntityResult<List<BEAllocationBasis>> Find(string callerId, BEAllocationBasisCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationBasis().Find(condition));
        }
    

        /// <summary>配賦基準を取得します。forUpdate ならロックします。</summary>
        public virtual BusinessEntityWithLockResult<BEAllocationBasis> Get(string callerId, int id, bool forUpdate)
        {
            // forUpdate goes straight to the component. Only the WithLock result type carries lock
            // information back, because this proxy holds none and makes a new component for each
            // call.
            return CPInProcess.Call(callerId, () => new BCAllocationBasis().Get(id, forUpdate));
        }

        /// <summary>配賦基準を登録します。</summary>
        public virtual BusinessEntityResult<BEAllocationBasis> Create(string callerId, BEAllocationBasis entity)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationBasis().Create(entity));
        }

        /// <summary>配賦基準を更新します。</summary>
        public virtual BusinessEntityResult<BEAllocationBasis> Modify(string callerId, BEAllocationBasis entity)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationBasis().Modify(entity));
        }

        /// <summary>配賦基準のコードを変えます。</summary>
        public virtual BusinessEntityResult<BEAllocationBasis> ChangeCode(string callerId, BEAllocationBasis entity)
        {
            // Takes the same entity type as Modify but calls the component's ChangeCode, so a code
            // change follows its own path.
            return CPInProcess.Call(callerId, () => new BCAllocationBasis().ChangeCode(entity));
        }

        /// <summary>配賦基準を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEAllocationBasis entity)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationBasis().Erase(entity));
        }
}
}
