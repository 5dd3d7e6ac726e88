namespace TORMETO.Controls
{
    /// <summary>
    /// 日付の表示形式
    /// </summary>
    public enum DateDisplayStyle
    {
        YearMonthDay,
        YearMonth,
        YearMonthDayEx,
        Month,
        Year,
    }
}
