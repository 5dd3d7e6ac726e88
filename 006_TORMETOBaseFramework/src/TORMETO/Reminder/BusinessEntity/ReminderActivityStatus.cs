/*
 * Activity states, stored as 0 for active and 1 for deleted.
 */
namespace TORMETO.Reminder
{
    /// <summary>
    /// リマインダー活動の状態です。
    /// </summary>
    public enum ReminderActivityStatus
    {
        Active = 0,
        Deleted = 1,
    }
}
