using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金の明細表の１行（支払先ごとの残高、その他、合計）です。
    /// </summary>
    [Serializable]
    public class BES7500 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>支払先の明細</summary>
            TorihikisakiDetailHeadColumn,

            /// <summary>残高順位より下の支払先をまとめた「その他」</summary>
            TorihikisakiNashi,

            /// <summary>合計</summary>
            TorihikisakiGokei,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>支払先コード</summary>
        public string TorihikisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string TorihikisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string TorihikisakiMei2 { get; set; }

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; }

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; }

        /// <summary>残高</summary>
        public decimal Kingaku { get; set; }
    }
}
