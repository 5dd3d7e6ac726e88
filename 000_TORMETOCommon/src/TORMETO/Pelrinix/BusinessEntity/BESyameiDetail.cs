using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票に印字する自社名と連絡先です。
    /// </summary>
    [Serializable]
    public class BESyameiDetail : BusinessEntityBase
    {
        /// <summary>社名１</summary>
        public string Mei1 { get; set; } = string.Empty;

        /// <summary>社名２（部署など）</summary>
        public string Mei2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;
    }
}
