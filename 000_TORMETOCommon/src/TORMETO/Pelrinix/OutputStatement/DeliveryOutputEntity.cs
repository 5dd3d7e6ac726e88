/*
 * Holds the strings for one printed delivery-slip page. Header and company fields are single
 * strings, and the detail lines are parallel arrays of LineCount entries addressed by position. It
 * also holds up to two tax-rate breakdowns and three total lines. Every property except RowType
 * starts as an empty string, so any field a builder leaves alone prints blank rather than null.
 * RowType starts null and must be set by whoever builds the page.
 */
namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 納品書一枚の印字する値（帳票定義 TORMETO.Pelrinix.H4400.&lt;様式&gt;.OutputDesign と納品書の自由様式 TORMETO.Pelrinix.RAYN.0.&lt;番号&gt;.OutputDesign の項目名）です。明細は一枚に LineCount 行まで、
    /// 項目名は「SyohinMei[0]」のように行の位置で引きます。合計は伝票の最後の一枚だけに印字します。
    /// </summary>
    public class DeliveryOutputEntity
    {
        /// <summary>一枚に印字する明細の行の数</summary>
        public const int LineCount = 10;

        /// <summary>行の種類（帳票定義の RowType）</summary>
        public string RowType { get; set; }

        /// <summary>表題</summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>伝票No</summary>
        public string DenpyoNo { get; set; } = string.Empty;

        /// <summary>売上日</summary>
        public string Uriagebi { get; set; } = string.Empty;

        /// <summary>伝票の何枚目か（「1/2」。一枚なら空）</summary>
        public string Page { get; set; } = string.Empty;

        /// <summary>あて先のコード</summary>
        public string AtesakiCode { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>あて名１</summary>
        public string Atena1 { get; set; } = string.Empty;

        /// <summary>あて名２</summary>
        public string Atena2 { get; set; } = string.Empty;

        /// <summary>敬称</summary>
        public string Keisyo { get; set; } = string.Empty;

        /// <summary>電話番号（「TEL 」付き）</summary>
        public string Tel { get; set; } = string.Empty;

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>自社名・１～５</summary>
        public string Syamei1 { get; set; } = string.Empty;

        /// <summary>自社名・２</summary>
        public string Syamei2 { get; set; } = string.Empty;

        /// <summary>自社名・３</summary>
        public string Syamei3 { get; set; } = string.Empty;

        /// <summary>自社名・４</summary>
        public string Syamei4 { get; set; } = string.Empty;

        /// <summary>自社名・５</summary>
        public string Syamei5 { get; set; } = string.Empty;

        /// <summary>商品コード（行の位置ごと）</summary>
        public string[] SyohinCode { get; set; } = NewLines();

        /// <summary>商品名（行の位置ごと）</summary>
        public string[] SyohinMei { get; set; } = NewLines();

        /// <summary>数量（行の位置ごと）</summary>
        public string[] Suryo { get; set; } = NewLines();

        /// <summary>単位（行の位置ごと）</summary>
        public string[] Tani { get; set; } = NewLines();

        /// <summary>単価（行の位置ごと）</summary>
        public string[] Tanka { get; set; } = NewLines();

        /// <summary>金額（行の位置ごと）</summary>
        public string[] Kingaku { get; set; } = NewLines();

        /// <summary>備考（行の位置ごと）</summary>
        public string[] Biko { get; set; } = NewLines();

        /// <summary>税率ごとの内訳（「10%対象 6,600 消費税 660」、並びは税率の並びの設定による、二つまで）</summary>
        public string[] Uchiwake { get; set; } = new string[] { string.Empty, string.Empty };

        /// <summary>税抜の合計（見出しとともに）</summary>
        public string ZeinukiGokei { get; set; } = string.Empty;

        /// <summary>消費税（見出しとともに）</summary>
        public string Syohizei { get; set; } = string.Empty;

        /// <summary>税込の合計（見出しとともに）</summary>
        public string ZeikomiGokei { get; set; } = string.Empty;

        /// <summary>
        /// Called once for each line property of each new entity, so every entity gets its own
        /// arrays. Writing SyohinMei[3] on one instance therefore never changes another instance.
        /// </summary>
        private static string[] NewLines()
        {
            // The length follows LineCount. With 10, the valid positions are 0 to 9, which are the
            // bracketed indexes that layout item names use.
            string[] lines = new string[LineCount];
            for (int i = 0; i < LineCount; i++)
            {
                // A new string array holds nulls, so each slot is set to an empty string to keep
                // unused lines blank.
                lines[i] = string.Empty;
            }
            return lines;
        }
    }
}
