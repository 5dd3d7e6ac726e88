/*
 * Column names and column widths for the H2400 report. The widths are grouped by kind of content
 * (Date, Suryo, Money and so on) and do not map one to one onto the six column names.
 */
namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// 列情報の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        internal const string Kotei = "ColKotei";                     // 工程
        internal const string Keteibi = "ColKeteibi";                 // 確定日
        /// <summary>
        /// The values are longer than the member names: Mno is "ColMitsumoriNo" and Kingaku below
        /// is "ColMitsumoriKingaku".
        /// </summary>
        internal const string Mno = "ColMitsumoriNo";                 // 見積伝票番号
        internal const string Kingaku = "ColMitsumoriKingaku";        // 金額
        internal const string ZeikomiGokei = "ColZeikomiGokei";             // 税込合計
        internal const string Yoken = "ColYokenmei";                        // 用件名
    }

    /// <summary>
    /// 列の幅を表現する浮動小数フィールド定義
    /// </summary>
    internal static class ColWidths
    {
        /// <summary>
        /// Kotei is 47 here, while H3200's ColWidths sets 50 for the same member.
        /// </summary>
        public const float Kotei = 47f;
        public const float Key3 = 40f;
        public const float Date = 15f;
        public const float Suryo = 15f;
        /// <summary>
        /// Money and Yoken share the width 18, while Date and Suryo share 15.
        /// </summary>
        public const float Money = 18f;
        public const float Yoken = 18f;
    }
}
