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
    }
}
