/*
 * Task states where several alias names share one value; for example Done, Success and Close all
 * equal Completed (2).
 */
namespace TORMETO.Reminder
{
    /// <summary>
    /// リマインダータスクの状態です。
    /// </summary>
    public enum ReminderTaskStatus
    {
        Standby = 0,
        Waitting = Standby,
        Active = 1,
        UnderProcess = Active,
        Completed = 2,
        Done = Completed,
        Success = Completed,
        Close = Completed,
        Disabled = 3,
        Disable = Disabled,
        NotErased = 4,
    }
}
