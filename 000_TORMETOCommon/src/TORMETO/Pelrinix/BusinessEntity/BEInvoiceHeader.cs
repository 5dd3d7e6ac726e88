using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 送り状の宛先（売上・受注の伝票、または得意先・直送先）の見出しです。
    /// </summary>
    [Serializable]
    public class BEInvoiceHeader : BusinessEntityBase
    {
        /// <summary>売上日（受注は受注日。得意先・直送先なら空）</summary>
        public IntDate Uriagebi { get; set; } = IntDate.Empty;

        /// <summary>伝票No（受注は受注No）</summary>
        public int DenpyoNo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>直送先コード（直送先が宛先のとき）</summary>
        public string ChokusosakiCode { get; set; } = string.Empty;

        /// <summary>宛先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>宛先名２</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>税抜の合計金額</summary>
        public decimal ZeinukiGokei { get; set; }

        /// <summary>税込の合計金額</summary>
        public decimal KingakuGokei { get; set; }

        /// <summary>郵便番号</summary>
        public string Yubin { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>FAX番号</summary>
        public string FaxNo { get; set; } = string.Empty;

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>敬称（宛先に付けるもの）</summary>
        public string Keisyo { get; set; } = string.Empty;

        /// <summary>敬称（先方担当者に付けるもの）</summary>
        public string Keisyo2 { get; set; } = string.Empty;
    }
}
