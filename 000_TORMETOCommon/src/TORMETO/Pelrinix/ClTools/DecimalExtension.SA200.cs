/*
 * Extension forms of ClTool's report and copy formatters, so call sites can format a decimal in
 * place.
 */
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class DecimalExtension
    {
        /// <summary>
        /// 数値を帳票に出す文字列にします（ゼロを空白に、負の数を△にするかを選べます）。
        /// </summary>
        public static string GetDisplayString(this decimal value, int digit, NumericEditType editType, bool zeroBlank, bool minusTriangle)
        {
            // Zero blanking, rate mapping and △ negatives all come from ClTool.GetDisplayString.
            return ClTool.GetDisplayString(value, digit, editType, zeroBlank, minusTriangle);
        }

        /// <summary>
        /// 数値をコピー（クリップボード）用の文字列にします。
        /// </summary>
        public static string GetCopyValueString(this decimal value, int digit)
        {
            // Rounds halves away from zero and omits separators.
            return ClTool.GetCopyValueString(value, digit);
        }
    }
}
