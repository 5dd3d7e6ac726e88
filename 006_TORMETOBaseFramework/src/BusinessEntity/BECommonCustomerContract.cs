using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonCustomerContract : BusinessEntityBase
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

        /// <summary>
        /// 契約が有効で、ライセンス キーをライセンス管理サーバーが認めたとき true を返します。
        /// </summary>
        public bool IsValidLicense()
        {
            return this.Status == CustomerContractStatus.Valid
                && new TORMETO.Subscription.LicenseManagerServer().VerifyLicenseKey(this.AppId, this.Alias, this.LicenseKey);
        }
    }
}
