/*
 * Gives BEMgrEx the Id of its Target, whether the Target is a BEMgr or a BEMgrGroup.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class BEMgrEx
    {
        /// <summary>Target（会計区分または会計区分グループ）の ID。Target が null のときは 0</summary>
        public int Id
        {
            get
            {
                BEMgr mgr = this.Target as BEMgr;
                if (mgr != null)
                {
                    return mgr.Id;
                }
                BEMgrGroup group = this.Target as BEMgrGroup;
                // Any other object, or a null Target, yields 0.
                return group == null ? 0 : group.Id;
            }
        }
    }
}
