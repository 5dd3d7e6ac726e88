/*
 * Adds single-user Get and Modify to the area-user proxy. Each is forwarded to a new BCAreaUser
 * through CPInProcess.Call with callerId.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPAreaUser
    {
        /// <summary>利用者を取得します。forUpdate ならロックします。</summary>
        public virtual BusinessEntityWithLockResult<BEAreaUser> Get(string callerId, int id, bool forUpdate)
        {
            return CPInProcess.Call(callerId, () => new BCAreaUser().Get(id, forUpdate));
        }

        /// <summary>利用者の会計区分と事業グループを更新します。</summary>
        public virtual BusinessEntityResult<BEAreaUser> Modify(string callerId, BEAreaUser areaUser, bool withUnlock)
        {
            // withUnlock is forwarded as given. This proxy keeps no lock state of its own, since
            // every call makes a new BCAreaUser.
            return CPInProcess.Call(callerId, () => new BCAreaUser().Modify(areaUser, withUnlock));
        }
    }
}
