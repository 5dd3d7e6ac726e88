/*
 * Holds an output design's name, the bytes of its design file and its update time.
 * ReadDesignLayoutFile loads those bytes from disk, and DesignLayout in the other part of this
 * partial class decodes them into text. Validate passes only when Name fits 128 characters.
 */
using System;
using System.IO;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 出力デザインのレイアウト（デザインファイルの内容）です。
    /// </summary>
    [Serializable]
    public partial class BECommonOutputDesign : BusinessEntityBase, IBusinessEntityBase
    {
        [ToStringParameter]
        public string Name { get; set; }

        /// <summary>デザインファイルの内容。</summary>
        public byte[] Layout { get; set; }

        public DateTime UpdateTime { get; set; }

        /// <summary>デザインファイルを読んで <see cref="Layout"/> に入れます。</summary>
        public void ReadDesignLayoutFile(string path)
        {
            // Replaces Layout with the whole file. When the path is missing or unreadable,
            // File.ReadAllBytes throws and Layout keeps its old value.
            this.Layout = File.ReadAllBytes(path);
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only Name is checked. Null passes, and up to 128 characters are accepted.
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
