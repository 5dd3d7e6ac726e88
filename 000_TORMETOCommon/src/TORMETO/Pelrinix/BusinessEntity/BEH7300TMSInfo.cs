using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳（H7300）で入力した得意先の情報（名前、請求先、部門の制限）です。
    /// </summary>
    [Serializable]
    public class BEH7300TMSInfo : BusinessEntityBase
    {
        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>請求先コード（請求先がなければ得意先コード）</summary>
        public string SeikyusakiCode { get; set; }

        /// <summary>部門の制限</summary>
        public BumonLockType BumonLockType { get; set; }
    }
}
