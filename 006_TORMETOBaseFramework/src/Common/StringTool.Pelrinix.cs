/*
 * Pads on the right with spaces to a display width, using the same rule as CharLength: each char
 * up to U+007E or in U+FF61–U+FF9F counts 1 and every other char counts 2. For example, "ｱ漢"
 * (width 3) padded to 6 gets three spaces.
 */
namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>
        /// 文字列の右を空白で埋めて、表示幅（全角は２、半角は１）を長さに揃えます。長すぎる文字列はそのまま返します。
        /// </summary>
        /// <param name="value">文字列</param>
        /// <param name="length">表示幅</param>
        public static string PadRightSpace(this string value, int length)
        {
            value = value ?? string.Empty;
            int width = 0;
            foreach (char c in value)
            {
                width += c <= '\u007e' || (c >= '\uff61' && c <= '\uff9f') ? 1 : 2;
            }
            return width >= length ? value : value + new string(' ', length - width);
        }
    }
}
