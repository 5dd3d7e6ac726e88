/*
 * Holds the name and program ID used to search the output design catalog, and checks their lengths
 * against the table columns.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>出力デザインの目録の検索条件です。null の項目は絞り込みません。</summary>
    [Serializable]
    public partial class BECommonOutputDesignCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string Name { get; set; }
        public string ProgramId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Name is checked before ProgramId, so when both are too long only the Name message
            // comes back. Null fields pass.
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
