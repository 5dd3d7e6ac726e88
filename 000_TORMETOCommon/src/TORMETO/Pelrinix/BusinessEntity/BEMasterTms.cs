using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先マスター（精算先の情報）です。
    /// </summary>
    [Serializable]
    public class BEMasterTms : BusinessEntityBase
    {
        /// <summary>得意先コード</summary>
        public string TorihikisakiCode { get; set; } = string.Empty;

        /// <summary>請求先コード（請求先を持たない得意先は自分のコード）</summary>
        public string SeikyusakiCode { get; set; } = string.Empty;

        /// <summary>請求締日（最後の請求の締日。0 なら請求がない）</summary>
        public short SeikyuShimebi { get; set; }

        /// <summary>設定された部門の参照権限</summary>
        public BumonLockType BumonLockType { get; set; }
    }
}
