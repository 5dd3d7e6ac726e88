/*
 * Two footer-row cell-name sets for the H2400 report. They have identical members and differ only
 * in the trailing digit, 1 or 2, on each value. Each set has the same eight members as CellNames,
 * but Kotei takes the place of Key2Mei.
 */
namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class FootRow1CellNames
    {
        /// <summary>
        /// Kotei uses the "KoteiColumn" base plus the row digit, not the "Cell" suffix used by the
        /// other values.
        /// </summary>
        internal const string Kotei = "KoteiColumn1";        // 工程名
        internal const string Mitbi = "MitbiCell1";                // 見積日
        internal const string MitNo = "MitNoCell1";                   // 見積番号
        internal const string Meisho = "MeishoCell1";              // 件名
        /// <summary>
        /// Keeps the lowercase k of CellNames.Keteibi, giving "keteibiCell1".
        /// </summary>
        internal const string Keteibi = "keteibiCell1";            // 確定日
        internal const string Kingaku = "KingakuCell1";            // 金額
        internal const string ZeikomiGokei = "ZeikomiGokeiCell1";  // 税込合計
        internal const string Yoken = "YokenCell1";                    // 用件名
    }

    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class FootRow2CellNames
    {
        /// <summary>
        /// The second footer row repeats the first row's members with the digit 2; for example,
        /// Kingaku becomes "KingakuCell2".
        /// </summary>
        internal const string Kotei = "KoteiColumn2";        // 工程名
        internal const string Mitbi = "MitbiCell2";                // 見積日
        internal const string MitNo = "MitNoCell2";                   // 見積番号
        internal const string Meisho = "MeishoCell2";              // 件名
        internal const string Keteibi = "keteibiCell2";            // 確定日
        internal const string Kingaku = "KingakuCell2";            // 金額
        internal const string ZeikomiGokei = "ZeikomiGokeiCell2";  // 税込合計
        internal const string Yoken = "YokenCell2";                    // 用件名
    }
}
