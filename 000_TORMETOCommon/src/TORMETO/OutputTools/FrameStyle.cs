namespace TORMETO.OutputTools
{
    /// <summary>
    /// 表の枠線の種類です。
    /// </summary>
    public enum FrameStyle
    {
        NoFrame,
        Grid,
        Outline,
        GridAndOutline,
        GridAndOutlineSingle,
        AroundOutline,
    }
}
