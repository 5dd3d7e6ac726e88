namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 領収書一通の印字する値（帳票定義 TORMETO.Pelrinix.H6200.*.OutputDesign の項目名）です。
    /// </summary>
    public class ReceiptOutputEntity
    {
        /// <summary>行の種類（帳票定義の RowType）</summary>
        public string RowType { get; set; }

        /// <summary>表題</summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>領収書番号</summary>
        public string ReceiptNo { get; set; } = string.Empty;

        /// <summary>日付（入金日または回収予定日）</summary>
        public string Hiduke { get; set; } = string.Empty;

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>あて名１</summary>
        public string Atena1 { get; set; } = string.Empty;

        /// <summary>あて名２</summary>
        public string Atena2 { get; set; } = string.Empty;

        /// <summary>敬称</summary>
        public string Keisyo { get; set; } = string.Empty;

        /// <summary>金額（「￥1,000－」の形）</summary>
        public string Kingaku { get; set; } = string.Empty;

        /// <summary>但し書き</summary>
        public string Tadashigaki { get; set; } = string.Empty;

        /// <summary>摘要（摘要欄）</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>参考印字（集金の金額を参考印字欄に出すとき）</summary>
        public string Sanko { get; set; } = string.Empty;

        /// <summary>担当者</summary>
        public string Tantosya { get; set; } = string.Empty;

        /// <summary>自社名・1</summary>
        public string Syamei1 { get; set; } = string.Empty;

        /// <summary>自社名・2</summary>
        public string Syamei2 { get; set; } = string.Empty;

        /// <summary>自社名・3</summary>
        public string Syamei3 { get; set; } = string.Empty;

        /// <summary>自社名・4</summary>
        public string Syamei4 { get; set; } = string.Empty;

        /// <summary>自社名・5</summary>
        public string Syamei5 { get; set; } = string.Empty;
    }
}
