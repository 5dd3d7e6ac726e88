/*
 * Template sheet name and row-type values for the H2400 report. The sheet name is fixed text; the
 * row types are five string tags.
 */
namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// レポート定義（帳票設定）のシート名を表現する文字列フィールド定義
    /// </summary>
    internal static class Define
    {
        /// <summary>
        /// Fixed sheet name in the template Excel file, given as a Japanese literal.
        /// </summary>
        public const string ExcelSheetName = "見積一覧表";           // テンプレートExcelファイルのシート名（固定）
    }

    /// <summary>
    /// 「行表現タイプ」のタイプ値を表現する文字列フィールド定義
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// The member is spelled Nomal and its value is "Default"; the same five values appear in
        /// H3200 and H3300.
        /// </summary>
        public const string Nomal = "Default";
        public const string Key2Title = "Key2Title";
        public const string Key2Total = "Key2Total";
        public const string Key1Total = "Key1Total";
        public const string Total = "Total";
    }
}
