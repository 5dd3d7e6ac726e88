/*
 * Lists table frame kinds. All equals GridAndOutline, and AreaFrame equals Outline.
 */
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
        // H7A00 の名前（別名・別の版の値）
        /// <summary>格子と外枠</summary>
        All = GridAndOutline,
        /// <summary>範囲の外枠</summary>
        AreaFrame = Outline,
    }
}
