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
    }
}
