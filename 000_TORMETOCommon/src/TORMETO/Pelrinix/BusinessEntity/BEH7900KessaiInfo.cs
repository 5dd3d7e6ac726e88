using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表（売上）の決済サービスの手数料の、税の区分・税率ごとの１件です。
    /// </summary>
    [Serializable]
    public class BEH7900KessaiInfo
    {
        /// <summary>手数料の税の区分</summary>
        public enum ZeiType
        {
            /// <summary>非課税</summary>
            NoZei,
            /// <summary>外税（税抜）</summary>
            Soto,
            /// <summary>内税（税込）</summary>
            Uchi,
        }

        /// <summary>手数料の税の区分</summary>
        public ZeiType FeeZeiType { get; set; }

        /// <summary>手数料の税率（％）</summary>
        public decimal FeeZeiRitsu { get; set; }

        /// <summary>手数料（外税なら税抜、内税なら税込）</summary>
        public decimal Fee { get; set; }

        /// <summary>外税の手数料の消費税</summary>
        public decimal FeeSotoZeigaku { get; set; }

        /// <summary>内税の手数料のうち消費税</summary>
        public decimal FeeUchiZeigaku { get; set; }
    }
}
