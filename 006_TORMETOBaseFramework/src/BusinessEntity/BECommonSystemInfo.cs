/*
 * Extends the public system settings with settings such as license keys, the data folder, log
 * limits, database sign-in type and unit ID. ClearLicenses blanks both license keys. The
 * validation methods repeat the base checks and add checks for the extra string fields.
 */
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemInfo : BECommonPublicSystemInfo
    {
        public string AppLicense { get; set; }
        public int AreaOpLogLimit { get; set; }
        public short CertCookieExpiry { get; set; }
        public string DataFolderPath { get; set; }
        public DatabaseCertifyType DbCertify { get; set; }
        public OperationLogNoticeTarget OpLogNotice { get; set; }
        public string SharedLicense { get; set; }
        public SystemAdminAuthority SystemAdminAuthority { get; set; }
        public int SystemOpLogLimit { get; set; }
        public SystemOperationType SystemOperation { get; set; }
        public string UnitId { get; set; }
        public short WebLogOnExpiry { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        /// <summary>ライセンスキー（アプリケーションと共有）を消します。管理者以外に見せないためです。</summary>
        public void ClearLicenses()
        {
            // Both keys become empty strings rather than null; GetInvalidMessage accepts either.
            this.AppLicense = string.Empty;
            this.SharedLicense = string.Empty;
        }

        /// <summary>
        /// The new modifier hides the base methods rather than overriding them. A call made through
        /// a BECommonPublicSystemInfo reference runs only the base checks.
        /// </summary>
        public new bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public new string GetInvalidMessage()
        {
            // The first three checks repeat the base class. AppLicense is not length-checked,
            // while SharedLicense is limited to 32 characters.
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.AppName != null && 128 < this.AppName.Length) return "AppName は 128 文字以内で指定してください。";
            if (this.DataFolderPath != null && 254 < this.DataFolderPath.Length) return "DataFolderPath は 254 文字以内で指定してください。";
            if (this.SharedLicense != null && 32 < this.SharedLicense.Length) return "SharedLicense は 32 文字以内で指定してください。";
            if (this.UnitId != null && 10 < this.UnitId.Length) return "UnitId は 10 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
