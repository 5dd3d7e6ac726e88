/*
 * Helpers for accounting client screens. They place popups, insert text over a selection, fit a
 * date into an accounting period, turn a month into the first day of its month range, and check
 * the registry for programs that handle xlsx and docx. The date helpers signal "no result" with
 * IntDate.Empty or by returning the input unchanged, so callers must check for those.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計クライアント共通の補助機能です。
    /// </summary>
    public static partial class ClTool
    {
        /// <summary>
        /// コントロールの左下（画面座標）を、ポップアップ（参照ダイアログ等）を表示する位置として返します。
        /// </summary>
        public static Point GetPopupLocation(this Control control)
        {
            // (0, Height) in client coordinates is the control's bottom-left corner, so the popup
            // opens just below the control.
            return control.PointToScreen(new Point(0, control.Height));
        }

        /// <summary>
        /// 入力欄の状態（テキストと選択範囲）に、選択範囲を置き換える形で文字列を差し込んだテキストを返します。
        /// </summary>
        public static string AdjastRemText(InputControlState state, string text)
        {
            string current = state.Text ?? string.Empty;
            // The start is clamped to 0..length and the length to what remains, so stale selection
            // values can't make Substring throw. Example: text "abcd", start 1, length 10, insert
            // "X" gives "aX".
            int start = Math.Max(0, Math.Min(state.SelectionStart, current.Length));
            int length = Math.Max(0, Math.Min(state.SelectionLength, current.Length - start));
            return current.Substring(0, start) + (text ?? string.Empty) + current.Substring(start + length);
        }

        /// <summary>
        /// 日付の年を、会計期間（from～to）に収まるように合わせます。
        /// 月日はそのままで、期間の開始年・終了年のどちらでも収まらないときは日付をそのまま返します。
        /// </summary>
        public static IntDate AdjustDate(IntDate from, IntDate to, IntDate date)
        {
            // Empty dates, and a date already inside the period, come back unchanged.
            if (date.IsEmpty() || from.IsEmpty() || to.IsEmpty() || (from <= date && date <= to))
            {
                return date;
            }
            // Tries each year of the period from the first, keeping month and day. Example: period
            // Y/4/1 to Y+1/3/31 and a date of 2/10: Y/2/10 is before the start, Y+1/2/10 fits and
            // is returned.
            for (int year = from.Year; year <= to.Year; year++)
            {
                // The day is clamped to the month's length, so 2/29 becomes 2/28 in a year that is
                // not a leap year.
                int day = Math.Min(date.Day, IntDate.DaysInMonth(year, date.Month));
                IntDate candidate = new IntDate(year, date.Month, day);
                if (from <= candidate && candidate <= to)
                {
                    return candidate;
                }
            }
            // Reached when no year of the period makes the month and day fit.
            return date;
        }

        /// <summary>
        /// 会計期間の月度一覧から指定した月度を探し、その年月の 1 日を返します。
        /// 月度がないときは IntDate.Empty を返します。
        /// </summary>
        public static IntDate AdjustMonth(List<BEMonthRange> monthRangeList, int month)
        {
            // The year comes from the matching month range, the month from the argument, and the
            // day is always 1.
            BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(monthRangeList, month);
            if (monthRange == null)
            {
                // Empty marks a month not in the list; check IsEmpty before using the result.
                return IntDate.Empty;
            }
            return new IntDate(monthRange.Year, month, 1);
        }

        /// <summary>
        /// 月度一覧から指定した年・月度を探し、その年月の 1 日を返します。月度がないときは IntDate.Empty を返します。
        /// </summary>
        public static IntDate AdjustMonth(List<BEMonthRange> monthRangeList, int year, int month)
        {
            // Here the year also selects the range, so in a period longer than a year the same
            // month number in two years can be told apart.
            BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(monthRangeList, year, month);
            if (monthRange == null)
            {
                return IntDate.Empty;
            }
            return new IntDate(monthRange.Year, month, 1);
        }

        /// <summary>xlsx 形式を扱える Excel がインストールされているか</summary>
        public static bool IsXlsxSupportExcelInstalled()
        {
            // Checks only that the ProgID key exists under HKEY_CLASSES_ROOT, not that the program
            // actually starts.
            return IsProgIdRegistered("Excel.Sheet.12");
        }

        /// <summary>docx 形式を扱える Word がインストールされているか</summary>
        public static bool IsDocxSupportWordInstalled()
        {
            return IsProgIdRegistered("Word.Document.12");
        }

        /// <summary>ProgID がレジストリに登録されているか（レジストリのない環境では false）</summary>
        private static bool IsProgIdRegistered(string progId)
        {
            try
            {
                // OpenSubKey returns null for a missing key. Access errors are caught below and
                // also read as not installed.
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(progId))
                {
                    return key != null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
