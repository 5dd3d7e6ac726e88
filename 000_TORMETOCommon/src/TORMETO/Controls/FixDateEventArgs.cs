using System;
using TORMETO.BaseFramework;

namespace TORMETO.Controls
{
    /// <summary>
    /// 日付の入力確定のイベントデータ。ハンドラは FixedDate を書き換えられる。
    /// </summary>
    public class FixDateEventArgs : EventArgs
    {
        public FixDateEventArgs(int year, int month, int day)
        {
            Year = year;
            Month = month;
            Day = day;
            if (year > 0 && month >= 1 && month <= 12 && day >= 1 && day <= DateTime.DaysInMonth(year, month))
            {
                FixedDate = new IntDate(year, month, day);
            }
        }

        /// <summary>入力された年（0 は未入力）</summary>
        public int Year { get; private set; }

        public int Month { get; private set; }

        public int Day { get; private set; }

        /// <summary>確定する日付</summary>
        public IntDate FixedDate { get; set; }
    }
}
