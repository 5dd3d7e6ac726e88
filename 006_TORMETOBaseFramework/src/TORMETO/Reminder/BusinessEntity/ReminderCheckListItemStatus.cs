/*
 * Review state of a checklist item, stored as 0 or 1.
 */
namespace TORMETO.Reminder
{
    /// <summary>
    /// チェックリスト項目の状態です。
    /// </summary>
    public enum ReminderCheckListItemStatus
    {
        NotReviewed = 0,
        Reviewed = 1,
    }
}
