namespace TORMETO.Pelrinix.Client.Report.S5500
{
    /// <summary>
    /// Default text height for S5500 cells.
    /// </summary>
    static class CellTextHeight
    {
        /// <summary>
        /// Default height.
        /// </summary>
        public const float DefCellHeight = 1f;
    }
}
