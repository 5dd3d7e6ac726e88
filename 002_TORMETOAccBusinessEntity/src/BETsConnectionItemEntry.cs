/*
 * Links one tax filing linkage item id to one kmk id, as an entry in the item's list. Clone here
 * uses base.Clone, while the parent item uses the serializer.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税務申告連動項目に集計する科目
    /// </summary>
    [Serializable]
    public class BETsConnectionItemEntry : BusinessEntityBase, ICloneable
    {
        /// <summary>税務申告連動項目ID</summary>
        public int TsConnectionItemId { get; set; }

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>複製</summary>
        public new BETsConnectionItemEntry Clone()
        {
            return (BETsConnectionItemEntry)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
