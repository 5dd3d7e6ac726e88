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

        /// <summary>得意先名１</summary>
        public string TorihikisakiMei1 { get; set; } = string.Empty;

        /// <summary>得意先名２</summary>
        public string TorihikisakiMei2 { get; set; } = string.Empty;

        /// <summary>請求締日（0 なら締日なし）</summary>
        public short SeikyuShimebi { get; set; }

        /// <summary>設定された部門の参照権限</summary>
        public BumonLockType BumonLockType { get; set; }
    }
}
