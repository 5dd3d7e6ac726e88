namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// テキストの高さを保持します。
    /// </summary>
    internal static class CellTextHeight
    {
        /// <summary>標準セル高さ</summary>
        public const float DefCellHeight = 1;
    }
}
