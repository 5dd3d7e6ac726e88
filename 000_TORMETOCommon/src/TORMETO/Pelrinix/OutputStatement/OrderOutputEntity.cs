using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 注文書一通の見出し（帳票定義 TORMETO.Pelrinix.S3800.OutputDesign と注文書の様式 RAYH の見出しの項目名）です。
    /// </summary>
    public class OrderHeaderEntity
    {
        /// <summary>注文No（または発行番号）</summary>
        public string ChumonNo { get; set; } = string.Empty;

        /// <summary>発注日</summary>
        public string Hachubi { get; set; } = string.Empty;

        /// <summary>納期</summary>
        public string Noki { get; set; } = string.Empty;

        /// <summary>発注先コード</summary>
        public string HachusakiCode { get; set; } = string.Empty;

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

        /// <summary>FAX番号</summary>
        public string FAXNo { get; set; } = string.Empty;

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>注文金額（税込、「￥1,000－」の形）</summary>
        public string ChumonKingaku { get; set; } = string.Empty;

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
    /// 注文書の一行（明細・合計行・注文書の終わり）です。行の種類は RowMeisai・RowSyokei・RowSyohizei・RowGokei・RowEnd です。
    /// </summary>
    public class OrderRowEntity : IPelrinixOutputEntity
    {
        /// <summary>行の種類（帳票定義の RowType）</summary>
        public string RowType { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; } = string.Empty;

        /// <summary>商品名（合計行は行の名前）</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; } = string.Empty;

        /// <summary>納期</summary>
        public string Noki { get; set; } = string.Empty;

        /// <summary>数量（小数桁数に合わせた表示）</summary>
        public string Suryo { get; set; } = string.Empty;

        /// <summary>単価（表示）</summary>
        public string Tanka { get; set; } = string.Empty;

        /// <summary>金額（表示）</summary>
        public string Kingaku { get; set; } = string.Empty;
    }
}
