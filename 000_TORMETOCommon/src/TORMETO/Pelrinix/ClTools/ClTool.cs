/*
 * Base number formatting that the other ClTool and DecimalExtension overloads call. It rounds
 * halves away from zero and uses the invariant culture, so output does not depend on machine
 * settings.
 */
using System;
using System.Globalization;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 画面表示の編集を行うツールです。
    /// </summary>
    public static partial class ClTool
    {
        /// <summary>
        /// 数値を表示用の文字列に編集します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="digit">小数部の桁数</param>
        /// <param name="editType">編集方法</param>
        /// <returns>表示文字列</returns>
        public static string GetDisplayString(decimal value, int digit, NumericEditType editType)
        {
            // Zero digits give no decimal point. Math.Round also rejects negative counts and
            // counts above 28.
            string decimals = digit > 0 ? "." + new string('0', digit) : string.Empty;
            switch (editType)
            {
                // Percent output has no separators but keeps every decimal place, so 12.345 with
                // two digits gives 12.35.
                case NumericEditType.NonMinusPercentD2:
                    // 百分率は桁区切りなし、小数は常に表示
                    return Math.Round(value, digit, MidpointRounding.AwayFromZero).ToString("0" + decimals, CultureInfo.InvariantCulture);
                default:
                    // With digit 1, 1234.55 gives 1,234.6, and a negative value keeps its leading
                    // minus sign.
                    return Math.Round(value, digit, MidpointRounding.AwayFromZero).ToString("#,##0" + decimals, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 数値を表示用の文字列に編集します。ゼロを表示しないなら、ゼロは空文字です。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="digit">小数部の桁数</param>
        /// <param name="editType">編集方法</param>
        /// <param name="IsDisplayZero">ゼロを表示するなら true</param>
        public static string GetDisplayString(decimal value, int digit, NumericEditType editType, bool IsDisplayZero)
        {
            // Only exact zero is blanked; 0.004 with two digits still prints as 0.00.
            if (!IsDisplayZero && value == 0m)
            {
                return string.Empty;
            }
            return GetDisplayString(value, digit, editType);
        }

        /// <summary>
        /// 数値をコピー用の文字列（桁区切りなし）に編集します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="digit">小数部の桁数</param>
        public static string GetCopyValueString(decimal value, int digit)
        {
            string decimals = digit > 0 ? "." + new string('0', digit) : string.Empty;
            // The same rounding as display without separators, so pasted values parse as plain
            // numbers, for example 1234.5 with zero digits giving 1235.
            return Math.Round(value, digit, MidpointRounding.AwayFromZero).ToString("0" + decimals, CultureInfo.InvariantCulture);
        }
    }
}
