namespace TORMETO.OutputTools
{
    /// <summary>
    /// 用紙の向きです。
    /// </summary>
    public enum PaperDirection
    {
        /// <summary>縦</summary>
        Portrait,
        /// <summary>縦（長辺方向）</summary>
        Longwise = Portrait,
        /// <summary>横</summary>
        Crosswise,
        Landscape = Crosswise,
        // H4400 の名前（別名・別の版の値）
        /// <summary>縦（Portrait の別名）</summary>
        Vertical = Portrait,
    }
}
