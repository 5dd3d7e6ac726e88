/*
 * Report-side formatter that adds zero blanking and triangle negatives on top of the base
 * GetDisplayString.
 */
namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>
        /// 数値を表示用の文字列に編集します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="digit">小数部の桁数</param>
        /// <param name="editType">編集方法</param>
        /// <param name="zeroBlank">true なら 0 を空白にします</param>
        /// <param name="minusTriangle">true ならマイナスを「△」で表します</param>
        /// <returns>表示文字列</returns>
        public static string GetDisplayString(decimal value, int digit, NumericEditType editType, bool zeroBlank, bool minusTriangle)
        {
            // Zero is checked first, so a zero value is blank even for percent types.
            if (zeroBlank && value == 0m)
            {
                return string.Empty;
            }
            // All three rate types are printed as plain percentages without separators.
            if (editType == NumericEditType.Percent || editType == NumericEditType.Ritsu || editType == NumericEditType.Riekiritsu)
            {
                editType = NumericEditType.NonMinusPercentD2;
            }
            // The sign is removed and the triangle is added in front, so −1234 with zero digits
            // gives △1,234 rather than −1,234.
            if (minusTriangle && value < 0m)
            {
                return "△" + GetDisplayString(-value, digit, editType);
            }
            return GetDisplayString(value, digit, editType);
        }

        /// <summary>
        /// 画面の部品の文字に使うため、「&amp;」を「&amp;&amp;」にします（ニーモニックにしません）。
        /// </summary>
        public static string EscapeUseMnemonic(string text)
        {
            // Null gives an empty string, which can be placed straight into a control.
            return text == null ? string.Empty : text.Replace("&", "&&");
        }
    }
}
