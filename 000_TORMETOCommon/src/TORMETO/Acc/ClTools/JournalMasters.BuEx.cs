/*
 * Adds code lookups for departments and accounting divisions, both applying the same lock filter
 * as the ID lookups.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.ClTools
{
    public partial class JournalMasters
    {
        /// <summary>会計区分の部門をコードで引いて、参照ダイアログの項目として返します。</summary>
        public BEBuEx GetBuEx(string code, bool isGetLockedItem, int mgrId)
        {
            BEBu bu = this.GetBu(code, isGetLockedItem, mgrId);
            // Wraps the department as a dialog item only when the lookup found it; otherwise
            // returns null.
            return bu == null ? null : new BEBuEx { BuEntity = bu, EntityType = EntityType.Bu };
        }

        /// <summary>会計区分をコードで引きます。</summary>
        public BEMgr GetMgr(string code, bool isGetLockedItem)
        {
            BEMgr mgr = this.FindByCode(m_MgrDict.Values, target => target.Code, code);
            // Any lock type other than None hides the division unless locked items are requested.
            return mgr != null && !isGetLockedItem && mgr.MgrLockType != MasterLockType.None ? null : mgr;
        }
    }
}
