using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売掛金の明細表の１行（得意先ごとの残高、その他、合計）です。
    /// </summary>
    [Serializable]
    public class BEH7500 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>得意先の明細</summary>
            Tokuisaki,

            /// <summary>残高順位より下の得意先をまとめた「その他」</summary>
            Sonota,

            /// <summary>合計</summary>
            Total,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; }

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; }

        /// <summary>残高</summary>
        public decimal Kingaku { get; set; }
    }
}
