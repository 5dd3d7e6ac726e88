/*
 * Parses a percent pattern of the form "0." followed by zeros and "%", and returns the number of
 * zeros as the decimal digit count, or -1 when the string does not have that form.
 */
namespace TORMETO.OutputTools
{
    using System;

    /// <summary>
    ///  パーセント書式用のユーティリティクラスです。
    /// </summary>
    internal class PercentFormatTool
    {
        /// <summary>
        /// パーセント書式の桁数を返します。
        /// </summary>
        /// <param name="format">金額フォーマット文字列。</param>
        /// <returns><para>パーセント書式から、解析した小数点桁数。
        /// 有効なパーセント書式でないとき、戻り値は-1です。
        /// </para>
        /// </returns>
        public static int GetDecimalDigitsFromFormatString(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return -1;
            }

            string percentDigit = string.Empty;

            // パーセント書式は"0.999%"のように、左端に"0."が、右端に"%"があります。
            if (format.Length < 4 || format.StartsWith("0.") == false || format.EndsWith("%") == false)
            {
                // The length check requires at least one zero between "0." and "%", so "0.%" gives
                // -1, and the only valid results are 1 and 2.
                return -1;
            }

            // 数値書式を抜き取って桁数を計算する。
            percentDigit = format.Substring(2, format.Length - 3);
            // Any character other than '0' in the middle, e.g. "0.0#%", makes the format invalid.
            if (percentDigit.Replace("0", string.Empty).Length != 0)
            {
                return -1;
            }

            var decimalDigit = percentDigit.Length;
            if (2 < decimalDigit)
            {
                // More than two zeros, e.g. "0.000%", is rejected.
                return -1;
            }

            return decimalDigit;
        }
    }
}
