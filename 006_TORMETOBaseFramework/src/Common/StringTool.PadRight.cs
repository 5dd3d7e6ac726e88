/*
 * Pads on the right with paddingChar, counting each one as one unit, until GetStringLength reaches
 * length. For example, "アa" (width 3) padded to 5 gets two chars.
 */
namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>
        /// 文字列の右を文字で埋めて、表示幅（全角は２、半角は１）を長さに揃えます。長すぎる文字列はそのまま返します。
        /// </summary>
        public static string PadRight(string value, int length, char paddingChar)
        {
            value = value ?? string.Empty;
            int width = GetStringLength(value);
            return width >= length ? value : value + new string(paddingChar, length - width);
        }
    }
}
