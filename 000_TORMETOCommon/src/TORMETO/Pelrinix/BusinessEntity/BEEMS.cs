using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 区分マスター（EMS）の区分です。
    /// </summary>
    [Serializable]
    public class BEEMS : BusinessEntityBase
    {
        /// <summary>区分の種類</summary>
        public EmsId ems_id { get; set; }

        /// <summary>区分コード</summary>
        public string ems_kbn { get; set; }

        /// <summary>区分名</summary>
        public string ems_str { get; set; }
    }
}
