/*
 * How a holiday moves: no change, next day, or previous day.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 休日が重なったときの振替方法です。
    /// </summary>
    public enum HolidaySubstituteType
    {
        None = 0,
        NextDay = 1,
        PreviousDay = 2,
    }
}
