/*
 * Forwards the update of a user's reserve-announce setting to a new BCAreaUser through
 * CPInProcess.Call, separate from the general Modify.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPAreaUser
    {
        /// <summary>利用者の予約伝票のお知らせ日数を更新します。</summary>
        public virtual BusinessEntityResult<BEAreaUser> ModifyReserveAnnounce(string callerId, BEAreaUser areaUser)
        {
            return CPInProcess.Call(callerId, () => new BCAreaUser().ModifyReserveAnnounce(areaUser));
        }
    }
}
