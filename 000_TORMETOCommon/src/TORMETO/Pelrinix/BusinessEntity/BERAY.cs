using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 自由書式（RAY。テーブル PelrinixRay）の一件です。
    /// </summary>
    [Serializable]
    public class BERAY : BusinessEntityBase
    {
        /// <summary>書式番号</summary>
        public short ray_rayno { get; set; }

        /// <summary>書式の種類</summary>
        public short ray_flid { get; set; }

        /// <summary>書式名</summary>
        public string ray_str0 { get; set; } = string.Empty;
    }
}
