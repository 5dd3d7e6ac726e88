/*
 * Three name sets for the C4300 report: cell names, fixed Japanese field labels, and column names.
 * Most column values are "Col" plus the cell value, but the tax-inclusion column has a different
 * stem. The label set has no Tani entry, so it has six members against seven in the other two
 * classes.
 */
namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class CellNames
    {
        public const string Key3 = "Key3";
        /// <summary>
        /// The member is called Date but its value is "Hizuke"; the matching column value is
        /// "ColHizuke", not "ColDate".
        /// </summary>
        public const string Date = "Hizuke";
        public const string TaniKubun = "TaniKubun";
        public const string Suryo = "Suryo";
        public const string Tani = "Tani";
        public const string Tanka = "Tanka";
        public const string ZeikomiKubun = "ZeikomiKubun"; // 見積一覧表_ヘッダ_税込区分が表示している文字を見るために、追加しました。
    }

    /// <summary>
    /// 列のフィールド値を表現する文字列フィールド定義。（入力時は「名称」を入力してください。）
    /// </summary>
    internal static class ColumnFixedNames
    {
        /// <summary>
        /// These values are Japanese labels, not identifiers; Key3 maps to the generic label "名称"
        /// rather than a code-like name.
        /// </summary>
        public const string Key3 = "名称";
        public const string Date = "日付";
        public const string TaniKubun = "単位区分";
        public const string Suryo = "数量";
        public const string Tanka = "単価";
        public const string ZeikomiKubun = "税込区分";
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Values up to Tanka follow the "Col" plus cell-value pattern, for example Suryo gives
        /// "ColSuryo".
        /// </summary>
        public const string Key3 = "ColKey3";
        public const string Date = "ColHizuke";
        public const string TaniKubun = "ColTaniKubun";
        public const string Suryo = "ColSuryo";
        public const string Tani = "ColTani";
        public const string Tanka = "ColTanka";
        /// <summary>
        /// Breaks the pattern above: the cell value is "ZeikomiKubun" but the column value is
        /// "ColDisplayZeikomiKubun".
        /// </summary>
        public const string ZeikomiKubun = "ColDisplayZeikomiKubun"; // 見積一覧表_明細_税込区分が表示している文字を見るために、追加しました。
    }
}
