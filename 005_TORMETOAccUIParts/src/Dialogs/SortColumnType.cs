namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// ソート方法種別
    /// </summary>
    internal enum SortColumnType
    {
        /// <summary>
        /// コード順
        /// </summary>
        Code = 0,

        /// <summary>
        /// カナ順
        /// </summary>
        Kana = 1,

        /// <summary>
        /// 名称順
        /// </summary>
        Name = 2
    }
}
