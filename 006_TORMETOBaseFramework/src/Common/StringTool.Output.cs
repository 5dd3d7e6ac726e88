/*
 * Exposes GetStringLength under the name GetStringWidth as a string extension method.
 */
namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>全角を2、半角を1と数えた文字列の表示幅を返します。null は 0 です。</summary>
        public static int GetStringWidth(this string text)
        {
            return GetStringLength(text);
        }
    }
}
