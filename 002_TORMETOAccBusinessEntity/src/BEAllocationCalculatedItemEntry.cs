/*
 * One account line used by an allocation calculation item: the parent id, a line number
 * (reassigned by the parent's SetEntryLineNumber), the KmkId and a MarkType. Clone is typed and
 * uses base.Clone.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦計算項目の計算に使う科目
    /// </summary>
    [Serializable]
    public class BEAllocationCalculatedItemEntry : BusinessEntityBase, ICloneable
    {
        /// <summary>配賦計算項目ID</summary>
        public int AllocationCalculatedItemId { get; set; }

        /// <summary>行番号</summary>
        public int LineNumber { get; set; }

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>加減</summary>
        public MarkType MarkType { get; set; }

        /// <summary>複製</summary>
        public new BEAllocationCalculatedItemEntry Clone()
        {
            return (BEAllocationCalculatedItemEntry)base.Clone();
        }

        /// <summary>
        /// The explicit ICloneable member sends the call to the typed Clone, so both paths return
        /// the same copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
