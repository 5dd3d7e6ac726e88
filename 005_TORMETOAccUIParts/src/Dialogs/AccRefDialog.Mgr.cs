/*
 * Filters rows by management division. A row is shown when MgrList is unset, the row has no
 * division, or its division is 0.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccRefDialog<T>
    {
        /// <summary>
        /// 利用者が使える会計区分です。設定すると、会計区分を持つ項目（自動仕訳・予約仕訳など）は、
        /// この一覧にあってロックされていない会計区分（0 は法人全体）のものだけを一覧に出します。
        /// </summary>
        public List<BEMgr> MgrList { get; set; }

        private bool IsMgrDisplayItem(T entity)
        {
            IReferenceMgrId mgrEntity = entity as IReferenceMgrId;
            if (this.MgrList == null || mgrEntity == null || mgrEntity.MgrId == 0)
            {
                return true;
            }
            // Example: a row with MgrId 3 shows only if MgrList holds Id 3 with a lock type other
            // than Reference.
            return this.MgrList.Exists(mgr => mgr.Id == mgrEntity.MgrId && mgr.MgrLockType != MasterLockType.Reference);
        }
    }
}
