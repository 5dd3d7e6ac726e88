namespace TORMETO.Controls
{
    /// <summary>
    /// セルの文字の横の位置（StringAlignment に均等割付けを加えたもの）
    /// </summary>
    public enum StringAlignmentEx
    {
        /// <summary>CellStyle.Alignment に従う</summary>
        None,
        /// <summary>見た目の左</summary>
        VisualLeft,
        /// <summary>均等割付け</summary>
        Distribute,
        /// <summary>均等割付け（キーワードを除く）</summary>
        DistributeWithoutKeyword,
        // N910 の名前（別名・別の版の値）
        Near = None,
        // AI40 の名前（別名・別の版の値）
        /// <summary>上寄せ</summary>
        Top = 3000,
    }
}
