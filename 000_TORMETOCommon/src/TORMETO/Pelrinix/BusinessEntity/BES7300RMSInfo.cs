using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金元帳（S7300）で入力した仕入先の情報（名前、支払先、部門の制限）です。
    /// </summary>
    [Serializable]
    public class BES7300RMSInfo : BusinessEntityBase
    {
        /// <summary>仕入先コード</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>仕入先名１</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>仕入先名２</summary>
        public string ShiresakiMei2 { get; set; }

        /// <summary>支払先コード（支払先がなければ仕入先コード）</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>部門の制限</summary>
        public BumonLockType BumonLockType { get; set; }
    }
}
