/*
 * Journal record states 0 temporary, 1 registered, 9 deleted and 10 temporarily deleted, plus
 * Seiri (11) and Tickted (12); all other members are aliases, so Enum.ToString on a stored state
 * may return any name that shares its value.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳状態区分
    /// </summary>
    public enum JournalState
    {
        /// <summary>0：暫定</summary>
        Temporary = 0,
        /// <summary>1：登録済み</summary>
        Registered = 1,
        /// <summary>9：削除</summary>
        Deleted = 9,
        /// <summary>10：暫定削除</summary>
        TemporaryDeleted = 10,
        Normal = Registered,
        RecordedDeleted = TemporaryDeleted,
        Imporoper = Registered,
        Approving = Registered,
        Safe = Registered,
        /// <summary>
        /// Canceled, DeleteLine, MarkAsDeleted and Erased are Deleted (9), while AnnulApprove,
        /// RecordedDeleted and DeletedUnconfirmed are TemporaryDeleted (10).
        /// </summary>
        Canceled = Deleted,
        DeleteLine = Deleted,
        /// <summary>削除（表示用、暫定削除の別名）</summary>
        DeletedView = TemporaryDeleted,
        /// <summary>承認待ち（暫定の別名）</summary>
        境界ライン内_未承認 = Temporary,
        /// <summary>承認済（登録済みの別名）</summary>
        境界ライン内_承認済 = Registered,
        APPROVE = Registered,
        Accepted = Registered,
        Enabled = Registered,
        Kakutei = Registered,
        Fixed = Registered,
        Approval = Registered,
        Approved = Registered,
        /// <summary>
        /// Seiri is 11, a state of its own after TemporaryDeleted.
        /// </summary>
        Seiri = 11,
        DeletedUnconfirmed = TemporaryDeleted,
        Slip = Registered,
        Inputed = Registered,
        RegularEntered = Registered,
        /// <summary>
        /// Loaned, Incomplete and Interim equal Temporary (0), not Registered.
        /// </summary>
        Loaned = Temporary,
        Newly = Registered,
        AnnulApprove = TemporaryDeleted,
        MarkAsDeleted = Deleted,
        Incomplete = Temporary,
        Erased = Deleted,
        Interim = Temporary,
        Acctual = Registered,
        // 他の版の名前（未承認／確定）
        Check = Temporary, Fix = Registered,
        // 他の版の名前 (N310/N810)
        Draft = Temporary,
        // 別の版の名前（A210）
        Finished = Registered,
        // 別の版の名前（A210）
        Tickted = 12,
        // A250 の名前（別名・別の版の値）
        Blank = Temporary, Tentative = Temporary,
        // A270 の名前（別名・別の版の値）
        MiSyounin = Temporary, Syounin = Registered,
    }
}
