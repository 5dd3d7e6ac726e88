/*
 * Builds the marker text "#" plus the number in invariant culture, so 42 gives "#42" and messages
 * show only the number.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 番号で示された非公開の文言です。その文言は製品の外にあり、ここでは復号しません。
    /// 文言の代わりに番号を示す文字列を返すので、例外のメッセージから番号をたどれます。
    /// </summary>
    internal static class EncodedText
    {
        /// <summary>文言の番号を示す文字列を返します（文言そのものは返しません）。</summary>
        public static string Get(int id)
        {
            return "#" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
