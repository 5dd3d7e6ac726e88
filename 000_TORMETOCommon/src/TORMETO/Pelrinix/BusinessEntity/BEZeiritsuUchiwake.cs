using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税率ごとの内訳の１つ（税率、売上、外税・内税の消費税と調整額）です。
    /// </summary>
    [Serializable]
    public partial class BEZeiritsuUchiwake : BusinessEntityBase
    {
        /// <summary>税率（％）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税の種類（軽減税率なら Keigen）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>売上（外税は税抜、内税は税込）</summary>
        public decimal Uriage { get; set; }

        /// <summary>外税の消費税</summary>
        public decimal SotoZei { get; set; }

        /// <summary>内税の消費税</summary>
        public decimal UchiZei { get; set; }

        /// <summary>外税の消費税の調整額</summary>
        public decimal Hosei { get; set; }

        /// <summary>内税の消費税の調整額</summary>
        public decimal UchiHosei { get; set; }
    }
}
