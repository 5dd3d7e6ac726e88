using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳・購買帳（S7600）の伝票ごと・日ごとの１行です：税の区分ごとの仕入額、税額と合計。
    /// </summary>
    [Serializable]
    public class BES7600Gokei : BES7600
    {
        /// <summary>免税仕入</summary>
        public decimal MenZeiShire { get; set; }

        /// <summary>外税仕入</summary>
        public decimal SotoZeiShire { get; set; }

        /// <summary>内税仕入</summary>
        public decimal UchiZeiShire { get; set; }

        /// <summary>非課税仕入</summary>
        public decimal HiKazeiShire { get; set; }
    }
}
