/*
 * Defines when two allocation basis entries count as the same destination. Equality and hashing
 * look only at MgrId, BuId, KmkId, HojoId and ShoId, and ignore the basis ID and both ratios.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦基準内容の重複チェック用クラス
    /// </summary>
    public class AllocationBasisEntryComparer : System.Collections.Generic.IEqualityComparer<BEAllocationBasisEntry>
    {
        #region IEqualityComparer<BEAllocationBasisEntry> メンバ

        /// <summary>
        /// 配賦先の会計区分ID、事業ID、主科目ID、補助科目ID、小科目IDが同じ場合は同じ物とみなす
        /// </summary>
        public bool Equals(BEAllocationBasisEntry x, BEAllocationBasisEntry y)
        {
            // Both arguments must be non-null, because a null one throws NullReferenceException on
            // the first field read.
            if (x.MgrId == y.MgrId
                && x.BuId == y.BuId
                && x.KmkId == y.KmkId
                && x.HojoId == y.HojoId
                && x.ShoId == y.ShoId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 配賦先の会計区分ID、事業ID、主科目ID、補助科目ID、小科目IDによるハッシュ値の生成
        /// </summary>
        public int GetHashCode(BEAllocationBasisEntry obj)
        {
            // XOR of the five IDs, so equal entries always hash alike. Equal IDs cancel out: for
            // example, MgrId 1 and BuId 1 together contribute 1 ^ 1 = 0.
            return obj.MgrId.GetHashCode()
                ^ obj.BuId.GetHashCode()
                ^ obj.KmkId.GetHashCode()
                ^ obj.HojoId.GetHashCode()
                ^ obj.ShoId.GetHashCode();
        }

        #endregion
    }
}
