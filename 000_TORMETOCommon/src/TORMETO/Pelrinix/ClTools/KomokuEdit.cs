/*
 * Builds one print line from a code and up to two names. The code is padded on the right to the
 * digit count configured for the item, followed by two spaces and the first name, then a space and
 * the second name when one is given.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の項目（コード・名称など）を印字用の文字列に編集します。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>
        /// コードと名称を「コード（項目のコード桁数に右を空白で揃える）＋空白２つ＋名称１（＋空白＋名称２）」に編集します。
        /// コードの後ろの空白の位置は、名称の下に続く行（住所など）の字下げ（コード桁数＋２）と揃います。
        /// </summary>
        /// <param name="id">項目ID（コードの桁数を決めます）</param>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="code">コード</param>
        /// <param name="mei1">名称１</param>
        /// <param name="mei2">名称２（なければ null）</param>
        public static string EditCode(KomokuID id, BESysInfo sysInfo, string code, string mei1, string mei2)
        {
            // A null code or name counts as empty. A code longer than the configured width is not
            // cut, so it pushes the names to the right.
            string text = (code ?? string.Empty).PadRight(sysInfo.GetCodeLength(id)) + "  " + (mei1 ?? string.Empty);
            if (!string.IsNullOrEmpty(mei2))
            {
                text += " " + mei2;
            }
            // TrimEnd drops trailing spaces, so a code with no names stays bare: code "12", width
            // 5 and empty names give "12     ", which trims to "12".
            return text.TrimEnd();
        }
    }
}
