/*
 * One edit made to a cash flow table layout. It links a FinancingHeaderId and a FinancingLayoutId
 * with a display order, a CfEditItemType, an item name and the code of the position to insert at.
 * Both strings start empty rather than null.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り表のレイアウトの編集
    /// </summary>
    [Serializable]
    public class BEFinancingEdit : BusinessEntityBase, ICloneable
    {
        /// <summary>ID</summary>
        public int Id { get; set; }

        /// <summary>資金繰り表パターンID</summary>
        public int FinancingHeaderId { get; set; }

        /// <summary>レイアウト行ID</summary>
        public int FinancingLayoutId { get; set; }

        /// <summary>表示順</summary>
        public int OrderNumber { get; set; }

        /// <summary>編集の種類</summary>
        public CfEditItemType EditItemType { get; set; }

        /// <summary>項目名</summary>
        public string ItemName { get; set; } = string.Empty;

        /// <summary>挿入位置のコード</summary>
        public string InsertPositionCode { get; set; } = string.Empty;

        /// <summary>複製</summary>
        public new BEFinancingEdit Clone()
        {
            // Casts the copy from base.Clone to this type. The explicit ICloneable.Clone below
            // forwards here, so ICloneable callers get the same copy.
            return (BEFinancingEdit)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
