/*
 * Extension methods on DateTime for the two no-value markers and for Western and Japanese era
 * formatting. IsEmpty and IsDbEmpty compare exactly, so any time part makes the date count as not
 * empty. ToSeirekiString chooses composite or plain formatting by whether the format contains
 * '{0'. ToWarekiString converts the value to IntDate and uses its formatting.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 日時の「値なし」を扱います。プログラムでは <see cref="Empty"/>（DateTime.MinValue）、
    /// データベースでは <see cref="DbEmpty"/>（1900/01/01、どのデータベースでも格納できる最小の日）で表します。
    /// </summary>
    public static class DateTimeExtension
    {
        public static readonly DateTime Empty = DateTime.MinValue;

        public static readonly DateTime DbEmpty = new DateTime(1900, 1, 1);

        public static bool IsEmpty(this DateTime value)
        {
            return value == Empty;
        }

        public static bool IsDbEmpty(this DateTime value)
        {
            return value == DbEmpty;
        }

        /// <summary>西暦の書式（DateTime の書式、または IntDate.ToSeirekiString と同じ {0:…} の書式）で文字列にします(カルチャに依存しません)。</summary>
        public static string ToSeirekiString(this DateTime value, string format)
        {
            // For example, '{0:yyyy/MM/dd}' goes through string.Format and 'yyyy/MM/dd' through
            // DateTime.ToString, both with InvariantCulture; a null format throws at Contains.
            return format.Contains("{0") ? string.Format(System.Globalization.CultureInfo.InvariantCulture, format, value) : value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>和暦の書式（IntDate.ToWarekiString と同じ）で日付を文字列にします。</summary>
        public static string ToWarekiString(this DateTime value, string format)
        {
            return new IntDate(value).ToWarekiString(format);
        }
    }
}
