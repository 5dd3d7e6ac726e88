namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>セルの高さ一覧。</summary>
    internal static class CellTextHeight
    {
        /// <summary>テキスト１段の高さ。</summary>
        public const float DefCellHeight = 1f;
    }
}
