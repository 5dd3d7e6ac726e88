/*
 * Holds a customer's contract for one application: alias, license key, product and serial numbers,
 * status and timestamps. GetInvalidMessage checks eight string fields against column lengths and
 * stops at the first that is too long; Contract has no limit. IsValidLicense requires a valid
 * status and also a check by the license server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonCustomerContract : BusinessEntityBase, IBusinessEntityBase
    {
        public string Alias { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string Contract { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime LastCheckTime { get; set; }
        public string LicenseKey { get; set; }
        public CustomerLicenseMode Mode { get; set; }
        public string Module { get; set; }
        public string ProductNo { get; set; }
        public string SerialNo { get; set; }
        public CustomerContractStatus Status { get; set; }
        public string Tel { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Null fields pass. A 31-character LicenseKey is reported only after Alias, AppId and
            // AppName have passed, because checks stop at the first failure.
            if (this.Alias != null && 16 < this.Alias.Length) return "Alias は 16 文字以内で指定してください。";
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.AppName != null && 128 < this.AppName.Length) return "AppName は 128 文字以内で指定してください。";
            if (this.LicenseKey != null && 30 < this.LicenseKey.Length) return "LicenseKey は 30 文字以内で指定してください。";
            if (this.Module != null && 16 < this.Module.Length) return "Module は 16 文字以内で指定してください。";
            if (this.ProductNo != null && 20 < this.ProductNo.Length) return "ProductNo は 20 文字以内で指定してください。";
            if (this.SerialNo != null && 20 < this.SerialNo.Length) return "SerialNo は 20 文字以内で指定してください。";
            if (this.Tel != null && 20 < this.Tel.Length) return "Tel は 20 文字以内で指定してください。";
            return string.Empty;
        }

        /// <summary>
        /// 契約が有効で、ライセンス キーをライセンス管理サーバーが認めたとき true を返します。
        /// </summary>
        public bool IsValidLicense()
        {
            // && short-circuits, so the server is asked only when Status is Valid. Each call
            // creates a new LicenseManagerServer and passes AppId, Alias and LicenseKey to
            // VerifyLicenseKey.
            return this.Status == CustomerContractStatus.Valid
                && new TORMETO.Subscription.LicenseManagerServer().VerifyLicenseKey(this.AppId, this.Alias, this.LicenseKey);
        }
    }
}
