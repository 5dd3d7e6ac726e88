using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 見積書一通の見出し（帳票定義 TORMETO.Pelrinix.H2200.OutputDesign と見積書の様式 RAYM の見出しの項目名）です。
    /// </summary>
    public class EstimateHeaderEntity
    {
        /// <summary>見積番号</summary>
        public string MitsumoriNo { get; set; } = string.Empty;

        /// <summary>見積日</summary>
        public string Mitsumoribi { get; set; } = string.Empty;

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>あて名１</summary>
        public string Atena1 { get; set; } = string.Empty;

        /// <summary>あて名２</summary>
        public string Atena2 { get; set; } = string.Empty;

        /// <summary>敬称</summary>
        public string Keisyo { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>用件</summary>
        public string Yoken { get; set; } = string.Empty;

        /// <summary>御見積金額（税込、「￥1,000－」の形）</summary>
        public string MitsumoriKingaku { get; set; } = string.Empty;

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

    /// <summary>
    /// 見積書の一行（明細・合計行・見積書の終わり）です。行の種類は RowMeisai・RowSyokei・RowSyohizei・RowGokei・RowEnd です。
    /// </summary>
    public class EstimateRowEntity : IPelrinixOutputEntity
    {
        /// <summary>行の種類（帳票定義の RowType）</summary>
        public string RowType { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; } = string.Empty;

        /// <summary>商品名（合計行は行の名前）</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; } = string.Empty;

        /// <summary>数量（小数桁数に合わせた表示）</summary>
        public string Suryo { get; set; } = string.Empty;

        /// <summary>単価（金額÷数量、表示）</summary>
        public string Tanka { get; set; } = string.Empty;

        /// <summary>金額（表示）</summary>
        public string Kingaku { get; set; } = string.Empty;
    }
}
