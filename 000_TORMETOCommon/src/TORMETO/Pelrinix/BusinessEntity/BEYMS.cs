using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 直送先マスター（YMS。テーブル PelrinixChokusosaki）の１件です。
    /// </summary>
    [Serializable]
    public class BEYMS : BusinessEntityBase
    {
        /// <summary>直送先コード</summary>
        public string yms_tcd { get; set; } = string.Empty;

        /// <summary>直送先名１</summary>
        public string yms_mei1 { get; set; } = string.Empty;

        /// <summary>直送先名２</summary>
        public string yms_mei2 { get; set; } = string.Empty;
    }
}
