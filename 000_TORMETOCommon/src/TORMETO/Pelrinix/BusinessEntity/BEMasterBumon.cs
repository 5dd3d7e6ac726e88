using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門マスター（PelrinixEmsb）の１件です。
    /// </summary>
    [Serializable]
    public class BEMasterBumon : BusinessEntityBase
    {
        /// <summary>部門コード</summary>
        public string BumonCode { get; set; }

        /// <summary>部門名</summary>
        public string BumonMei { get; set; }

        /// <summary>部門の参照の制限</summary>
        public BumonLockType BumonLockType { get; set; }
    }
}
