/*
 * Static helpers that turn output values into text with StringConverter formats, such as joining a
 * start and end date into one term string.
 */
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力する値を文字列にする変換です（StringConverter の書式を使います）。
    /// </summary>
    public static class Converter
    {
        /// <summary>期間の区切り</summary>
        private const string TermSeparator = "～";

        /// <summary>
        /// 期間（開始日～終了日）を日付書式で返します。書式は StringConverter.ToDateString のものです。片方が空ならその日付だけを返します。
        /// </summary>
        /// <param name="format">日付書式</param>
        /// <param name="calendar">和暦西暦</param>
        /// <param name="startDate">開始日</param>
        /// <param name="endDate">終了日</param>
        public static string ToDateTermString(string format, KoyomiMode calendar, IntDate startDate, IntDate endDate)
        {
            string start = StringConverter.ToDateString(format, calendar, startDate);
            string end = StringConverter.ToDateString(format, calendar, endDate);
            // If either date formats to an empty string, the other is returned alone with no
            // separator; if both are empty, the result is an empty string.
            if (string.IsNullOrEmpty(start) || string.IsNullOrEmpty(end))
            {
                return start + end;
            }
            // When both dates are present, the result is the start text, then "～", then the end
            // text.
            return start + TermSeparator + end;
        }
    }
}
