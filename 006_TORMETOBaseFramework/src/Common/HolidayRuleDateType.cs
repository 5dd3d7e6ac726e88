/*
 * Whether a holiday rule uses a fixed date or a weekday.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 休日規則の日付の指定方法です。
    /// </summary>
    public enum HolidayRuleDateType
    {
        FixedDate = 0,
        WeekDay = 1,
    }
}
