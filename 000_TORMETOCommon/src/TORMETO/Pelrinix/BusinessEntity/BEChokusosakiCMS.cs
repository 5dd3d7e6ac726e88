using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 直送先マスター（CMS）の、納品書のあて先に使う値です。
    /// </summary>
    [Serializable]
    public class BEChokusosakiCMS : BusinessEntityBase
    {
        /// <summary>直送先名１</summary>
        public string cms_mei1 { get; set; } = string.Empty;

        /// <summary>直送先名２</summary>
        public string cms_mei2 { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string cms_ad1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string cms_ad2 { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string cms_mail { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string cms_tel { get; set; } = string.Empty;

        /// <summary>FAX 番号</summary>
        public string cms_fax { get; set; } = string.Empty;

        /// <summary>敬称</summary>
        public string cms_keisyo { get; set; } = "様";
    }
}
