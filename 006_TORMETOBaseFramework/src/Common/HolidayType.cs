/*
 * Marks a day as a holiday, value 0, or a workday, value 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 休日の種類です。
    /// </summary>
    public enum HolidayType
    {
        Holiday = 0,
        Workday = 1,
    }
}
