namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 送り状一枚の印字する値（帳票定義 TORMETO.Pelrinix.H4600.OutputDesign の項目名）です。
    /// </summary>
    public class InvoiceOutputEntity
    {
        /// <summary>行の種類（帳票定義の RowType）</summary>
        public string RowType { get; set; } = string.Empty;

        /// <summary>送り状の種類の名前</summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>送り日</summary>
        public string Okuribi { get; set; } = string.Empty;

        /// <summary>伝票No（受注は受注No）</summary>
        public string DenpyoNo { get; set; } = string.Empty;

        /// <summary>宛先コード</summary>
        public string AtesakiCode { get; set; } = string.Empty;

        /// <summary>郵便番号（〒付き）</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>あて名１</summary>
        public string Atena1 { get; set; } = string.Empty;

        /// <summary>あて名２（敬称付き）</summary>
        public string Atena2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>個口数</summary>
        public string Koguchi { get; set; } = string.Empty;

        /// <summary>記事１</summary>
        public string Kiji1 { get; set; } = string.Empty;

        /// <summary>記事２</summary>
        public string Kiji2 { get; set; } = string.Empty;

        /// <summary>記事３</summary>
        public string Kiji3 { get; set; } = string.Empty;

        /// <summary>記事４</summary>
        public string Kiji4 { get; set; } = string.Empty;

        /// <summary>記事５</summary>
        public string Kiji5 { get; set; } = string.Empty;

        /// <summary>依頼主１</summary>
        public string Irainin1 { get; set; } = string.Empty;

        /// <summary>依頼主２</summary>
        public string Irainin2 { get; set; } = string.Empty;

        /// <summary>依頼主３</summary>
        public string Irainin3 { get; set; } = string.Empty;

        /// <summary>依頼主４</summary>
        public string Irainin4 { get; set; } = string.Empty;

        /// <summary>依頼主５</summary>
        public string Irainin5 { get; set; } = string.Empty;
    }
}
