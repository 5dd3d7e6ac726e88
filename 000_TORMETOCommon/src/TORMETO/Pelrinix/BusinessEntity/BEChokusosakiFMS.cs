using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 直送先の先方担当者（FMS）です。
    /// </summary>
    [Serializable]
    public class BEChokusosakiFMS : BusinessEntityBase
    {
        /// <summary>先方担当者名</summary>
        public string fms_mei { get; set; } = string.Empty;

        /// <summary>敬称</summary>
        public string fms_keisyo { get; set; } = "様";
    }
}
