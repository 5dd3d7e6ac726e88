namespace TORMETO.Controls
{
    /// <summary>
    /// 日付の項目
    /// </summary>
    public enum DateItemType
    {
        Year,
        Month,
        Day,

        // 呼び出し側が使う別名
        DateYear = Year,
    }
}
