/*
 * Treats two allocation destination entities as equal when their MgrId, BuId, KmkId, HojoId and
 * ShoId all match, ignoring pattern id, source id and ratio, so rows aimed at the same target
 * compare equal. Neither method checks for null, so both arguments must be non-null.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦パターン 配賦先情報エンティティ比較クラス
    /// </summary>
    public class AllocationDestinationComparer : IEqualityComparer<BEAllocationDestination>
    {
        #region IEqualityComparer<BEAllocationDestination> メンバー

        /// <summary>
        /// 配賦先情報が等しいかどうかを判定します。
        /// </summary>
        /// <param name="x">プロパティ判定対象1</param>
        /// <param name="y">プロパティ判定対象2</param>
        /// <returns>判定結果（等しいならtrue）</returns>
        public bool Equals(BEAllocationDestination x, BEAllocationDestination y)
        {
            //「会計ID」「事業ID」「科目体系」「補助・中科目体系」「小科目体系」で判定
            return x.MgrId == y.MgrId
                && x.BuId == y.BuId
                && x.KmkId == y.KmkId
                && x.HojoId == y.HojoId
                && x.ShoId == y.ShoId;
        }

        /// <summary>
        /// Hashes exactly the five fields Equals compares, so equal entities always get equal
        /// hashes; XOR ignores field order, so MgrId 1 with BuId 2 collides with MgrId 2 with BuId
        /// 1, which Equals then tells apart.
        /// </summary>
        public int GetHashCode(BEAllocationDestination obj)
        {
            return (obj.MgrId.GetHashCode()
                ^ obj.BuId.GetHashCode()
                ^ obj.KmkId.GetHashCode()
                ^ obj.HojoId.GetHashCode()
                ^ obj.ShoId.GetHashCode());
        }
        #endregion

    }

}
