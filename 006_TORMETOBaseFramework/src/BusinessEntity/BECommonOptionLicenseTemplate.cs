/*
 * Describes one option license definition: its slot number, its owning module (null for the main
 * product), its identifiers and whether it counts users. Validate always returns true because
 * GetInvalidMessage checks no field and always returns the empty string.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 追加ライセンス（オプション）の定義 1 つです。製品のライセンス定義に含まれます。
    /// </summary>
    [Serializable]
    public class BECommonOptionLicenseTemplate : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>ライセンス枠の番号（1 から）。</summary>
        public int Index { get; set; }

        /// <summary>モジュールのオプションならモジュール名、本体なら null。</summary>
        public string ModuleName { get; set; }

        public string OptionId { get; set; }
        public string OptionName { get; set; }

        /// <summary>利用者数（CAL）のライセンスのとき true。</summary>
        public bool IsCal { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // No length limits are checked, so OptionId and OptionName of any length pass.
            return string.Empty;
        }
    }
}
