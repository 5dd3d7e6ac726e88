using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>請求書の期間の売上の集計（全体または税率ごと）です。</summary>
    [Serializable]
    public class BEH5100SYKInfo : BusinessEntityBase
    {
        /// <summary>税率（税率ごとの集計のとき）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税込の売上（外税を含む）</summary>
        public decimal KikanUriageZeikomi { get; set; }

        /// <summary>外税</summary>
        public decimal KikanUriageSotozei { get; set; }

        /// <summary>外税の端数の調整額</summary>
        public decimal KikanUriageHasu { get; set; }

        /// <summary>内税</summary>
        public decimal KikanUriageUchizei { get; set; }

        /// <summary>内税の端数の調整額</summary>
        public decimal KikanUriageUchizeiHosei { get; set; }

        /// <summary>売上伝票の枚数</summary>
        public int KikanUriageDenpyosu { get; set; }
    }
}
