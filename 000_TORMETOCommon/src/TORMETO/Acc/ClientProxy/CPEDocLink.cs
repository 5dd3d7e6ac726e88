/*
 * Forwards electronic voucher link operations to a new BCEDocLink for each call inside
 * CPInProcess.Call, so the callerId context is set and freed around each one.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [電子証憑の関連付け] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPEDocLink
    {
        /// <summary>
        /// Returns the links matching the condition as a list.
        /// </summary>
        public virtual BusinessEntityResult<List<BEEDocLink>> Find(string callerId, BEEDocLinkCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCEDocLink().Find(condition));
        }

        /// <summary>
        /// forUpdate goes to the component unchanged, and the with-lock result type is returned
        /// either way.
        /// </summary>
        public virtual BusinessEntityWithLockResult<BEEDocLink> Get(string callerId, int id, bool forUpdate)
        {
            return CPInProcess.Call(callerId, () => new BCEDocLink().Get(id, forUpdate));
        }

        public virtual BusinessEntityResult<BEEDocLink> Create(string callerId, BEEDocLink link)
        {
            return CPInProcess.Call(callerId, () => new BCEDocLink().Create(link));
        }

        public virtual BusinessResult Erase(string callerId, BEEDocLink link)
        {
            return CPInProcess.Call(callerId, () => new BCEDocLink().Erase(link));
        }

        /// <summary>
        /// Sends the whole link entity, not just an ID, and returns the entity the component gives
        /// back.
        /// </summary>
        public virtual BusinessEntityResult<BEEDocLink> ChangeLinkDetailId(string callerId, BEEDocLink link)
        {
            return CPInProcess.Call(callerId, () => new BCEDocLink().ChangeLinkDetailId(link));
        }
    }
}
