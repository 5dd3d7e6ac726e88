/*
 * Holds color setting names: a comma-separated caption list and eight keys that match its
 * non-empty captions in the same order.
 */
namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 色で使用する名称を指定します。
    /// </summary>
    internal static class ColorNames
    {
        public const string ColorItemName = "罫線,タイトル行,明細行,伝票計,日計,毎名,,期間合計,マイナス値,,,,,,,";

        public const string Line = "Line";
        public const string Title = "Title";
        public const string Detail = "Detail";
        public const string DenpyoTotal = "DenpyoTotal";
        /// <summary>
        /// From here the values differ from the identifiers: Nikkei gives DayTotal and Goto gives
        /// Key1.
        /// </summary>
        public const string Nikkei = "DayTotal";
        public const string Goto = "Key1";
        public const string KikanTotal = "KikanTotal";

        public const string Minus = "Minus";
    }
}
