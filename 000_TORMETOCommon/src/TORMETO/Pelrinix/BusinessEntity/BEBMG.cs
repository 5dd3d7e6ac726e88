using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門グループマスター（BMG）の部門グループです。
    /// </summary>
    [Serializable]
    public class BEBMG : BusinessEntityBase
    {
        /// <summary>部門グループID</summary>
        public int bmg_id { get; set; }

        /// <summary>部門グループコード</summary>
        public string bmg_code { get; set; }

        /// <summary>部門グループ名</summary>
        public string bmg_name { get; set; }
    }
}
