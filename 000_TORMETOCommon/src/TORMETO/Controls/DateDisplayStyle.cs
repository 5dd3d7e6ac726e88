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

        // 呼び出し側が使う別名
        Back = YearMonthDay,
        DateDisplay = YearMonthDay,
        JapaneseEra = YearMonthDay,
        Middle = YearMonthDay,
        Monthly = YearMonth,
        Nendo = Year,
        NengoWithYear = YearMonthDay,
        None = YearMonthDay,
        Seireki = YearMonthDay,
        ShortDateDay = YearMonthDay,
        Wareki = YearMonthDay,
        XGYMD = YearMonthDay,
        YearOnlyWareki = YearMonthDay,
    }
}
