namespace TORMETO.OutputTools
{
    /// <summary>
    /// 用紙に合わせる自動サイズの方式です。
    /// </summary>
    public enum AutoSizeStyle
    {
        All,
        PageWidth,
        DetailsOnly,
        DifferentScale,
    }
}
