/*
 * Activity kinds; Text is an alias with Comment's value 0.
 */
namespace TORMETO.Reminder
{
    /// <summary>
    /// リマインダー活動の種類です。
    /// </summary>
    public enum ReminderActivityType
    {
        Comment = 0,
        Text = Comment,
        Execution = 1,
    }
}
