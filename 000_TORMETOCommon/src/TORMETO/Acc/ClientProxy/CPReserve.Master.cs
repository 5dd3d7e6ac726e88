/*
 * Holds the write side of CPReserve: create, modify, code change, erase and cache sync. Each
 * method builds a new BCReserve and runs one call on it inside CPInProcess.Call, tagged with the
 * caller id. The proxy keeps no state, so consecutive calls never share a component instance.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPReserve
    {
        /// <summary>予約伝票を登録します。</summary>
        public virtual BusinessEntityResult<BEReserve> Create(string callerId, BEReserve entity)
        {
            return CPInProcess.Call(callerId, () => new BCReserve().Create(entity));
        }

        /// <summary>予約伝票を更新します。</summary>
        public virtual BusinessEntityResult<BEReserve> Modify(string callerId, BEReserve entity)
        {
            return CPInProcess.Call(callerId, () => new BCReserve().Modify(entity));
        }

        /// <summary>予約伝票のコードを変えます。</summary>
        public virtual BusinessEntityResult<BEReserve> ChangeCode(string callerId, BEReserve entity)
        {
            return CPInProcess.Call(callerId, () => new BCReserve().ChangeCode(entity));
        }

        /// <summary>予約伝票を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEReserve entity)
        {
            // Erase returns a plain BusinessResult carrying no entity, unlike the other writers
            // here.
            return CPInProcess.Call(callerId, () => new BCReserve().Erase(entity));
        }

        /// <summary>予約伝票のローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCReserve().SyncCache());
        }
    }
}
