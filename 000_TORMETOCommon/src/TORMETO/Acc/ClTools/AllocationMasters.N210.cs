/*
 * Convenience lookups for allocation screens. Basis and pattern lookups by Id return locked
 * entries too, and the item filter can drop items with an empty code.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public partial class AllocationMasters
    {
        /// <summary>
        /// 配賦基準を ID で返します（ロック中のものも返します。伝票が持つ配賦基準を表示するため）。ないときは null です。
        /// </summary>
        public BEAllocationBasis GetAllocationBasis(int id)
        {
            return this.GetAllocationBasis(id, true);
        }

        /// <summary>
        /// 配賦パターンを ID で返します（ロック中のものも返します）。ないときは null です。
        /// </summary>
        public BEAllocationPattern GetAllocationPattern(int id)
        {
            return this.AllocationPatternList == null ? null : this.AllocationPatternList.FirstOrDefault(pattern => pattern.Id == id);
        }

        /// <summary>
        /// 参照を禁止されていない科目を返します。ignoreEmptyKmk なら、コードのない（空の）科目を含めません。
        /// </summary>
        public List<BEKmk> GetFilteredKmkList(bool ignoreEmptyKmk)
        {
            List<BEKmk> list = this.GetFilteredKmkList();
            // With ignoreEmptyKmk, items whose Code is null or empty are dropped into a new list;
            // otherwise the base list is returned as is.
            return ignoreEmptyKmk ? list.Where(kmk => !string.IsNullOrEmpty(kmk.Code)).ToList() : list;
        }
    }
}
