using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先マスター（PelrinixShiresaki）の１件です。
    /// </summary>
    [Serializable]
    public class BEMasterRms : BusinessEntityBase
    {
        /// <summary>仕入先コード</summary>
        public string TorihikisakiCode { get; set; }

        /// <summary>仕入先名１</summary>
        public string TorihikisakiMei1 { get; set; }

        /// <summary>仕入先名２</summary>
        public string TorihikisakiMei2 { get; set; }

        /// <summary>支払先コード（自分が支払先なら仕入先コードと同じ）</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>主担当部門の参照の制限</summary>
        public BumonLockType BumonLockType { get; set; }
    }
}
