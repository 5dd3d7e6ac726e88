namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// デフォルトの高さに関する定数を定義する
    /// </summary>
    static class DefHeight
    {
        /// <summary>
        /// デフォルトのセルの高さ
        /// </summary>
        internal const float DefCellHeight = 1F;
        /// <summary>
        /// デフォルトのフッター行の高さ
        /// </summary>
        internal const float DefFootRowHeight = 1F;
    }
}
