/*
 * Works out the next billing period from the current one. Only the end date drives the result.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 締日の期間の日付の計算です。
    /// </summary>
    public static class PelrinixCalcDateTool
    {
        /// <summary>
        /// 請求期間の次の期間を求めます。次の期間は終了日の翌日から、終了日の翌月の同じ日（月末締なら翌月の末日）までです。
        /// </summary>
        /// <param name="from">今の期間の開始日</param>
        /// <param name="to">今の期間の終了日</param>
        /// <returns>次の期間（[0] が開始日、[1] が終了日）</returns>
        public static IntDate[] CalcNextKikan(IntDate from, IntDate to)
        {
            // The next period always starts the day after the current end.
            IntDate nextFrom = to.AddDays(1);
            IntDate nextTo;
            // A month-end closing stays on month-ends. For example, an end of Feb 28 in a non-leap
            // year gives a next end of Mar 31.
            if (to.Day == IntDate.DaysInMonth(to.Year, to.Month))
            {
                // Stepping from day 1 keeps the month step from clipping the day, and the last day
                // is then taken from the new month.
                IntDate month = new IntDate(to.Year, to.Month, 1).AddMonths(1);
                nextTo = new IntDate(month.Year, month.Month, IntDate.DaysInMonth(month.Year, month.Month));
            }
            else
            {
                // For other closing days the end moves to the same day next month, e.g. Jan 20
                // gives Feb 20.
                nextTo = to.AddMonths(1);
            }
            return new IntDate[] { nextFrom, nextTo };
        }
    }
}
