/*
 * Lists the sides a ruled line can be drawn on. Default is 0, the unset value.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 罫線の位置です。
    /// </summary>
    public enum LineKind
    {
        Default,
        Left,
        Top,
        Right,
        Bottom,
    }
}
