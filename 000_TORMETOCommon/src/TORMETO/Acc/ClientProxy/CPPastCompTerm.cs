/*
 * Finds, initializes, fetches and updates past fiscal terms through a new BCPastCompTerm built in
 * each lambda that CPInProcess.Call runs with the caller id. The class declares no fields, so
 * nothing is kept between calls.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [過年度会計期間] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPPastCompTerm
    {
        /// <summary>条件に合う過年度会計期間を返します。</summary>
        public virtual BusinessEntityResult<List<BEPastCompTerm>> Find(string callerId, BEPastCompTermCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCPastCompTerm().Find(condition));
        }

        /// <summary>まだない過年度会計期間を作り、全件を返します。</summary>
        public virtual BusinessEntityResult<List<BEPastCompTerm>> Initialize(string callerId)
        {
            // Initialize takes nothing but the caller id, and BCPastCompTerm.Initialize decides
            // what is created and returned.
            return CPInProcess.Call(callerId, () => new BCPastCompTerm().Initialize());
        }

        /// <summary>過年度会計期間を返します（withLock ならロックも取ります）。</summary>
        public virtual BusinessEntityWithLockResult<BEPastCompTerm> Get(string callerId, int id, bool withLock)
        {
            // withLock is forwarded unchanged. Get is the only method here whose result is a
            // BusinessEntityWithLockResult.
            return CPInProcess.Call(callerId, () => new BCPastCompTerm().Get(id, withLock));
        }

        /// <summary>過年度会計期間を更新します。</summary>
        public virtual BusinessEntityResult<BEPastCompTerm> Modify(string callerId, BEPastCompTerm pastCompTerm)
        {
            return CPInProcess.Call(callerId, () => new BCPastCompTerm().Modify(pastCompTerm));
        }
    }
}
