/*
 * Corners to round, combined as bits: TopLeft | BottomRight is 0x9, and None is 0.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 角を丸める四角形の指定です。
    /// </summary>
    [System.Flags]
    public enum RoundRectFlags
    {
        None = 0,
        TopLeft = 0x1,
        TopRight = 0x2,
        BottomLeft = 0x4,
        BottomRight = 0x8,
    }
}
