/*
 * Holds one module added to an edition, with its license key, validation status, user count and
 * option licenses, and checks its string fields against column lengths. ValidateLicense always
 * sets Status to Invalid and CalCount to 0 and returns that status, and ValidateOptionLicense
 * returns false for any index. Validate and GetInvalidMessage share one rule: GetInvalidMessage
 * reports the first field over its limit, and Validate is true only when that message is empty.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// エディションに追加するモジュールと、そのライセンス・追加ライセンスです。ライセンスキーの扱いは
    /// <see cref="BECommonEditionInfo"/> と同じで、この版ではすべて無効です。
    /// </summary>
    [Serializable]
    public class BECommonModuleInfo : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public string AppAlias { get; set; }
        public string ModuleName { get; set; }
        public string AppName { get; set; }
        public string Options { get; set; }
        public string License { get; set; }
        public EditionStatus Status { get; set; }
        /// <summary>有効なライセンスキーが認める利用者数（CAL）。</summary>
        public int CalCount { get; set; }
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// Starts as an empty list, so option licenses can be added without first creating the
        /// list.
        /// </summary>
        public List<BECommonOptionLicense> OptionLicenses { get; set; } = new List<BECommonOptionLicense>();

        /// <summary>ライセンスキーが有効なとき true。この版は検証できないので常に false。</summary>
        public EditionStatus ValidateLicense()
        {
            // Both Status and CalCount are overwritten on every call, so any earlier values are
            // lost.
            this.Status = EditionStatus.Invalid;
            this.CalCount = 0;
            return this.Status;
        }

        /// <summary>追加ライセンス枠 <paramref name="index"/> のキーが有効なとき true。この版は常に false。</summary>
        public bool ValidateOptionLicense(int index)
        {
            return false;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks run in this order and stop at the first failure. A null field passes, and a
            // length equal to the limit passes: an AppId of 10 characters is accepted and one of
            // 11 is rejected.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.AppName != null && 128 < this.AppName.Length) return "AppName は 128 文字以内で指定してください。";
            if (this.Options != null && 128 < this.Options.Length) return "Options は 128 文字以内で指定してください。";
            if (this.License != null && 32 < this.License.Length) return "License は 32 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
