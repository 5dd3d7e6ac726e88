/*
 * Builds regular expressions for checking enum-coded fields in imported data.
 */
using System;
using System.Linq;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// データ受入のファイルの項目の定義です。
    /// </summary>
    public static class DataAcceptanceDefine
    {
        /// <summary>項目の値を確かめる正規表現</summary>
        public static class RegexString
        {
            /// <summary>
            /// 列挙型 <paramref name="enumType"/> の値（数値）だけに合う正規表現を返します。<paramref name="exceptValues"/> の値は除きます。
            /// </summary>
            public static string GetEnumRegex(Type enumType, params int[] exceptValues)
            {
                // Enum values are taken as integers, excluded values are removed, and aliases are
                // merged by Distinct. For example, DisplaySlipStyle with no exclusions yields
                // "^(0|1)$". If every value is excluded, the result is "^()$", which matches only
                // an empty string.
                var values = Enum.GetValues(enumType).Cast<object>()
                    .Select(value => Convert.ToInt32(value))
                    .Where(value => !exceptValues.Contains(value))
                    .Distinct()
                    .OrderBy(value => value)
                    .Select(value => value.ToString());
                return "^(" + string.Join("|", values) + ")$";
            }
        }
    }
}
