/*
 * Holds one layout line of the 資金繰り表 as a serializable entity. It records the pattern header,
 * display order, attribute, output type, item name, indent, data pattern, version and update time,
 * and it has no validation of its own.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り表のレイアウト行
    /// </summary>
    [Serializable]
    public class BEFinancingLayout : BusinessEntityBase, ICloneable
    {
        /// <summary>ID</summary>
        public int Id { get; set; }

        /// <summary>資金繰り表パターンID</summary>
        public int FinancingHeaderId { get; set; }

        /// <summary>表示順</summary>
        public int OrderNumber { get; set; }

        /// <summary>属性</summary>
        public FnAttributeType AttributeType { get; set; }

        /// <summary>出力区分</summary>
        public FundsDisplayItemType DisplayItemType { get; set; }

        /// <summary>項目名</summary>
        public string ItemName { get; set; } = string.Empty;

        /// <summary>字下げ</summary>
        public IndentCount Indent { get; set; }

        /// <summary>データパターン</summary>
        public int Pattern { get; set; }

        /// <summary>バージョン</summary>
        public int Version { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>複製</summary>
        public new BEFinancingLayout Clone()
        {
            // Unlike the other entities here, this goes through base.Clone rather than
            // CloneBySerializer; the cast narrows its result to this type.
            return (BEFinancingLayout)base.Clone();
        }

        object ICloneable.Clone()
        {
            // The explicit ICloneable.Clone forwards to the typed Clone above.
            return this.Clone();
        }
    }
}
