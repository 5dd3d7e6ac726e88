/*
 * State of one task member: waiting (0) or completed (1).
 */
namespace TORMETO.Reminder
{
    /// <summary>
    /// リマインダータスクメンバーの状態です。
    /// </summary>
    public enum ReminderTaskMemberStatus
    {
        Standby = 0,
        Completed = 1,
    }
}
