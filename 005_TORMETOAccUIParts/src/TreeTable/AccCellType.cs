namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 線の表示設定を行います。
    /// </summary>
    public enum AccCellType
    {
        /// <summary>
        /// 縦線の表示設定を行います。
        /// </summary>
        Line,
        /// <summary>
        /// 点線の表示設定を行います。
        /// </summary>
        DashLine,
        /// <summary>
        /// 通常のセルに下線を加えたセルです。
        /// </summary>
        BaseCellPlusUnderLine,
        /// <summary>
        /// 通常のセルに二重下線を加えたセルです。
        /// </summary>
        BaseCellPlusDoubleUnderLine
    }
}
