/*
 * Describes one catalog entry that pairs a design name with the program ID that uses it. It also
 * holds the design type and, when the layout was fetched, the loaded design. Unlike the other
 * entities here, its validation checks that values are present, not their lengths.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 出力デザインの目録の 1 項目です（プログラム ProgramId が使うデザイン Name とその種類）。
    /// </summary>
    [Serializable]
    public partial class BECommonOutputDesignCatalog : BusinessEntityBase, IBusinessEntityBase
    {
        [ToStringParameter]
        public string Name { get; set; }
        [ToStringParameter]
        public string ProgramId { get; set; }
        public OutputDesignType DesignType { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>レイアウトも取得したときのデザイン。</summary>
        public BECommonOutputDesign Design { get; set; }

        public bool Validate()
        {
            // Name and ProgramId must both be non-empty; their lengths are not checked.
            return !string.IsNullOrEmpty(this.Name) && !string.IsNullOrEmpty(this.ProgramId);
        }

        public string GetInvalidMessage()
        {
            // The message is derived from Validate. This is the reverse of the other entities,
            // where Validate is derived from the message.
            return Validate() ? string.Empty : "出力デザインの名前とプログラム ID を指定してください。";
        }
    }
}
