/*
 * Repeat kinds for a reminder schedule, from a single run (0) up to yearly (4).
 */
namespace TORMETO.Reminder
{
    /// <summary>
    /// リマインダースケジュールの繰り返し種類です。
    /// </summary>
    public enum ReminderScheduleType
    {
        Once = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Yearly = 4,
    }
}
