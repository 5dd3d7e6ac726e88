using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書の請求先（得意先）の情報です（コード・名称・住所・締日・消費税の通知）。
    /// </summary>
    [Serializable]
    public class BEH5100TokuisakiInfo : BusinessEntityBase
    {
        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>消費税の通知（伝票ごと・請求ごとなど）</summary>
        public CalcTaxPelrinix SyohizeiTsuchi { get; set; }

        /// <summary>請求の締日（末日は 31）</summary>
        public int SeikyuShimebi { get; set; }

        /// <summary>売上日を印字するか</summary>
        public RevOnOffType UriagebiInji { get; set; } = RevOnOffType.On;
    }
}
