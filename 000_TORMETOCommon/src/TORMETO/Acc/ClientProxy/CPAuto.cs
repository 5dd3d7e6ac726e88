/*
 * Client-side calls for auto journals. Each method makes a new BCAuto and runs one of its methods
 * through CPInProcess.Call with callerId, returning that result unchanged. Because the methods are
 * virtual and the class is partial, the Begin/End wrappers elsewhere run whatever Find or
 * SyncCache override is in place.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [自動仕訳] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPAuto
    {
        /// <summary>条件に合う自動仕訳を返します。</summary>
        public virtual BusinessEntityResult<List<BEAuto>> Find(string callerId, BEAutoCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCAuto().Find(condition));
        }
    

        /// <summary>自動仕訳を取得します。forUpdate ならロックします。</summary>
        public virtual BusinessEntityWithLockResult<BEAuto> Get(string callerId, int id, bool forUpdate)
        {
            // forUpdate passes straight through. Lock information returns only inside the WithLock
            // result, since the proxy keeps nothing between calls.
            return CPInProcess.Call(callerId, () => new BCAuto().Get(id, forUpdate));
        }

        /// <summary>自動仕訳を登録します。</summary>
        public virtual BusinessEntityResult<BEAuto> Create(string callerId, BEAuto entity)
        {
            return CPInProcess.Call(callerId, () => new BCAuto().Create(entity));
        }

        /// <summary>自動仕訳を更新します。</summary>
        public virtual BusinessEntityResult<BEAuto> Modify(string callerId, BEAuto entity)
        {
            return CPInProcess.Call(callerId, () => new BCAuto().Modify(entity));
        }

        /// <summary>自動仕訳のコードを変えます。</summary>
        public virtual BusinessEntityResult<BEAuto> ChangeCode(string callerId, BEAuto entity)
        {
            // Shares Modify's entity type but reaches the component's ChangeCode, so code changes
            // stay on their own path.
            return CPInProcess.Call(callerId, () => new BCAuto().ChangeCode(entity));
        }

        /// <summary>自動仕訳を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEAuto entity)
        {
            return CPInProcess.Call(callerId, () => new BCAuto().Erase(entity));
        }
}
}
