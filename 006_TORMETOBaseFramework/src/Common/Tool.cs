/*
 * Provides enum display text by reflection, decimal rounding at a chosen digit, and Japanese era
 * conversion. The three rounding modes share RoundCore, which scales the value by a power of ten,
 * applies a whole-number rule and scales back. Era work uses two parallel tables of names and
 * start dates, and an era code is the 1-based index into both. Western dates are yyyyMMdd
 * integers, and era dates are the year within the era times 10000 plus MMdd.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 端数処理、列挙型の表示文字列、和暦の変換など、共通の処理を提供します。
    /// </summary>
    public static partial class Tool
    {
        #region 列挙型

        /// <summary>
        /// 列挙型の値に付いた <see cref="EnumFieldTextAttribute"/> の文字列を返します。属性がないときは値の名前を返します。
        /// </summary>
        public static string GetEnumFieldText(Type enumType, object enumValue)
        {
            // A null argument or a non-enum type gives null instead of throwing.
            if (enumType == null || enumValue == null || !enumType.IsEnum)
            {
                return null;
            }
            // Enum.ToObject accepts an enum value or its underlying number, so passing 2 finds the
            // member whose value is 2.
            object value = Enum.ToObject(enumType, enumValue);
            // Several members can share one value; any of them that carries the attribute supplies
            // the text.
            FieldInfo[] fields = enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => Equals(field.GetValue(null), value)).ToArray();
            foreach (FieldInfo field in fields)
            {
                var attribute = (EnumFieldTextAttribute)Attribute.GetCustomAttribute(field, typeof(EnumFieldTextAttribute));
                if (attribute != null)
                {
                    return attribute.Text;
                }
            }
            // When no member matches, as with an undefined number, the numeric text of the value
            // is returned.
            return fields.Length > 0 ? fields[0].Name : value.ToString();
        }

        /// <summary>
        /// 列挙型の値に付いた <see cref="EnumFieldTextAttribute"/> の文字列を返します。
        /// </summary>
        public static string GetEnumFieldText(Enum enumValue)
        {
            return enumValue == null ? null : GetEnumFieldText(enumValue.GetType(), enumValue);
        }

        #endregion

        #region 端数処理

        /// <summary>
        /// Returns 10 to the power of |digits|, so digits 2 and -2 both give 100; |digits| of 29 or
        /// more overflows decimal and throws.
        /// </summary>
        private static decimal Scale(int digits)
        {
            decimal scale = 1m;
            for (int i = 0; i < Math.Abs(digits); i++)
            {
                scale *= 10m;
            }
            return scale;
        }

        private static decimal RoundCore(decimal value, int digits, Func<decimal, decimal> round)
        {
            decimal scale = Scale(digits);
            // Positive digits shift the point right before rounding and negative digits shift it
            // left: RoundDown(123.456m, 2) truncates 12345.6 to 12345 and returns 123.45, while
            // RoundDown(1234m, -2) truncates 12.34 to 12 and returns 1200.
            return digits >= 0 ? round(value * scale) / scale : round(value / scale) * scale;
        }

        /// <summary>小数点以下 digits 桁に切り捨てます(0 に近づけます)。digits が負なら整数部の桁で切り捨てます。</summary>
        public static decimal RoundDown(decimal value, int digits)
        {
            return RoundCore(value, digits, decimal.Truncate);
        }

        /// <summary>小数点以下 digits 桁に切り上げます(0 から遠ざけます)。</summary>
        public static decimal RoundUp(decimal value, int digits)
        {
            // A whole value is kept; otherwise the value steps one unit away from zero, so
            // RoundUp(-1.21m, 1) turns -12.1 into -13 and returns -1.3.
            return RoundCore(value, digits, v => decimal.Truncate(v) == v ? v : decimal.Truncate(v) + Math.Sign(v));
        }

        /// <summary>小数点以下 digits 桁に四捨五入します(0.5 は 0 から遠ざけます)。</summary>
        public static decimal RoundOff(decimal value, int digits)
        {
            // For 2.345m at 2 digits, 234.5 rounds to 235 and the result is 2.35; -2.345m gives
            // -2.35.
            return RoundCore(value, digits, v => decimal.Round(v, 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>指定した端数処理で小数点以下 digits 桁に丸めます。</summary>
        public static decimal Round(decimal value, int digits, FractionRoundType roundType)
        {
            switch (roundType)
            {
                case FractionRoundType.RoundDown:
                    return RoundDown(value, digits);
                case FractionRoundType.RoundUp:
                    return RoundUp(value, digits);
                case FractionRoundType.Roundoff:
                    return RoundOff(value, digits);
                default:
                    // Any other round type leaves the value unchanged.
                    return value;
            }
        }

        #endregion

        #region 和暦

        /// <summary>元号(元号コードは 1:明治 2:大正 3:昭和 4:平成 5:令和)</summary>
        private static readonly string[] s_EraNames = { "明治", "大正", "昭和", "平成", "令和" };

        /// <summary>元号の開始日(yyyyMMdd)</summary>
        private static readonly int[] s_EraStarts = { 18680125, 19120730, 19261225, 19890108, 20190501 };

        /// <summary>元号の名前(「平成」など、頭文字「H」も可)から元号コードを返します。見つからないときは -1。</summary>
        public static int FromGengoString(string gengo)
        {
            if (string.IsNullOrEmpty(gengo))
            {
                return -1;
            }
            string text = gengo.Trim();
            for (int i = 0; i < s_EraNames.Length; i++)
            {
                // Matches the exact name, text that starts with the name such as "平成31年", or the
                // letter at the same index in "MTSHR" in any case, so "h" gives 4; the letter
                // string has to stay in step with the names table.
                if (text == s_EraNames[i] || text.StartsWith(s_EraNames[i], StringComparison.Ordinal)
                    || string.Equals(text, "MTSHR".Substring(i, 1), StringComparison.OrdinalIgnoreCase))
                {
                    return i + 1;
                }
            }
            return -1;
        }

        /// <summary>西暦の日付を和暦(年yyMMdd: 元号の年×10000＋月日)に変換します。</summary>
        /// <param name="date">西暦の日付</param>
        /// <param name="era">元号コード</param>
        public static int ConvertToWareki(IntDate date, out int era)
        {
            // The date is compared as a yyyyMMdd integer against the start dates.
            int value = (int)date;
            era = 0;
            // Searching from the newest era backward means the first start date not after the date
            // decides the era.
            for (int i = s_EraStarts.Length - 1; i >= 0; i--)
            {
                if (value >= s_EraStarts[i])
                {
                    era = i + 1;
                    // For 20190501 the year is 2019 - 2019 + 1 = 1, so the result is 10501 with
                    // era 5; 19890107 is below 19890108, so Showa applies with year 1989 - 1926 +
                    // 1 = 64, giving 640107.
                    int eraYear = date.Year - s_EraStarts[i] / 10000 + 1;
                    return eraYear * 10000 + value % 10000;
                }
            }
            // Dates before the first era start return 0 and leave era at 0.
            return 0;
        }

        /// <summary>和暦(元号の年×10000＋月日)を西暦の yyyyMMdd に変換します。</summary>
        public static int ConvertToSeireki(int wareki, int era)
        {
            if (era < 1 || era > s_EraStarts.Length)
            {
                // An era code outside 1 to EraCount gives 0.
                return 0;
            }
            // Heisei year 31 with 0430 gives 1989 + 31 - 1 = 2019, so 20190430 is returned; the
            // date itself is not checked here.
            int year = s_EraStarts[era - 1] / 10000 + wareki / 10000 - 1;
            return year * 10000 + wareki % 10000;
        }

        /// <summary>和暦の日付がその元号の期間内の正しい日付かどうかを返します。</summary>
        public static bool CheckDateWareki(int wareki, int era)
        {
            // An era year of 0 or below is rejected before conversion.
            if (era < 1 || era > s_EraStarts.Length || wareki / 10000 < 1)
            {
                return false;
            }
            int seireki = ConvertToSeireki(wareki, era);
            // The date must exist and must not fall before the era start, so Heisei 10107
            // (19890107) fails.
            if (!CheckDateSeireki(seireki) || seireki < s_EraStarts[era - 1])
            {
                return false;
            }
            // The date must also come before the next era's start, except in the last era, which
            // has no end; Heisei 310501 converts to 20190501, which is not before the Reiwa start,
            // so it fails.
            return era == s_EraStarts.Length || seireki < s_EraStarts[era];
        }

        /// <summary>西暦の yyyyMMdd が扱える範囲の正しい日付かどうかを返します。</summary>
        public static bool CheckDateSeireki(int seireki)
        {
            return IntDate.Validate(seireki);
        }

        #endregion
    }
}
