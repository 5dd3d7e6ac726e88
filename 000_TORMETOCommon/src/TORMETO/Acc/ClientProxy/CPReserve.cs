/*
 * Holds the read side of CPReserve: the announcement list, a search by condition, and a single
 * fetch by id. Each delegates to a new BCReserve through CPInProcess.Call with the caller id.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [予約伝票] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPReserve
    {
        public virtual BusinessEntityResult<List<BEReserve>> GetReserveAnnounceList(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCReserve().GetReserveAnnounceList());
        }
    
        /// <summary>条件に合う予約仕訳を取得します。</summary>
        public virtual BusinessEntityResult<List<BEReserve>> Find(string callerId, BEReserveCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCReserve().Find(condition));
        }

        /// <summary>予約伝票を取得します。forUpdate ならロックします。</summary>
        public virtual BusinessEntityWithLockResult<BEReserve> Get(string callerId, int id, bool forUpdate)
        {
            // id and forUpdate are passed unchanged. The WithLock result type is how any lock
            // state comes back to the caller.
            return CPInProcess.Call(callerId, () => new BCReserve().Get(id, forUpdate));
        }
}
}
