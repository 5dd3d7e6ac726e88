/*
 * Looks up an allocation basis by Id and hides it when a lock is set and locked items are not
 * wanted. A basis counts as locked if its manager, department or item lock type is anything other
 * than None.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public partial class AllocationMasters
    {
        /// <summary>
        /// 配賦基準を ID で返します。ないとき、またはロック中で <paramref name="isGetLockedItem"/> が false のときは null です。
        /// </summary>
        public BEAllocationBasis GetAllocationBasis(int id, bool isGetLockedItem)
        {
            BEAllocationBasis basis = this.AllocationBasisList == null ? null : this.AllocationBasisList.FirstOrDefault(item => item.Id == id);
            if (basis != null && !isGetLockedItem
                && (basis.MgrLockType != MasterLockType.None || basis.BuLockType != MasterLockType.None || basis.KmkLockType != MasterLockType.None))
            {
                return null;
            }
            return basis;
        }
    }
}
