namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 休日の設定のパターン
    /// </summary>
    public enum HolidaySetting
    {
        /// <summary>
        /// 指定日
        /// </summary>
        NotChange = 0,
        /// <summary>
        /// 指定日より前で平日
        /// </summary>
        Prev = 1,
        /// <summary>
        /// 指定日より後で平日
        /// </summary>
        Next = 2
    }
}
