/*
 * Holds one registered option license key for license slot Index, and checks that the key fits its
 * 32-character column.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 登録した追加ライセンス（ライセンス枠 Index のライセンスキー）です。
    /// </summary>
    [Serializable]
    public class BECommonOptionLicense : BusinessEntityBase, IBusinessEntityBase
    {
        public int Index { get; set; }
        public string License { get; set; }
        public EditionStatus Status { get; set; }

        /// <summary>
        /// ライセンスキーが認める利用者数（CAL）。この版はライセンスキーを検証できないため、
        /// 検証済みのキーはなく、認める利用者数は 0 です（ライセンスの確認は有効なまま）。
        /// </summary>
        public int CalculateCalCount(BECommonOptionLicenseTemplate template)
        {
            // Returns 0 whatever template is passed, null included, because the template is never
            // read.
            return 0;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // A null License passes, 32 characters pass, and 33 return the message.
            if (this.License != null && 32 < this.License.Length) return "License は 32 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
