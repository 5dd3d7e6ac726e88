/*
 * Week of a month by ordinal, 1 to 4, with Last as 5 and None as 0.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 月の第何週かを表します。
    /// </summary>
    public enum WeekIndex
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Last = 5,
    }
}
