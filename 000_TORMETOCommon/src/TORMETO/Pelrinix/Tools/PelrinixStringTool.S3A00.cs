/*
 * Formats a decimal for display by passing the digit count, edit type, zero-blank and
 * minus-triangle choices straight to ClTool.GetDisplayString; minusTriangle defaults to false.
 */
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Tools
{
    public static partial class PelrinixStringTool
    {
        /// <summary>
        /// 数値を桁数と編集の種類で表示用の文字列にします（0 を空欄にするか、負の数を△で表すかを指定します）。
        /// </summary>
        public static string UsingData(this decimal value, int digit, NumericEditType editType, bool zeroBlank, bool minusTriangle = false)
        {
            return ClTool.GetDisplayString(value, digit, editType, zeroBlank, minusTriangle);
        }
    }
}
