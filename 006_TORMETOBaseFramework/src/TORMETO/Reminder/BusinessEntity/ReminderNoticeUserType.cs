namespace TORMETO.Reminder
{
    /// <summary>お知らせタスクの宛先の利用者の種類です。</summary>
    public enum ReminderNoticeUserType
    {
        /// <summary>データ領域のすべての利用者。</summary>
        AllUserType = 0,
        /// <summary>データ領域の管理者だけ。</summary>
        SupervisorType = 1,
    }
}
