/*
 * Lists the states of a sticky label; some names share a value with another member and so compare
 * equal to it.
 */
namespace TORMETO.Acc.UIParts.Label
{
    /// <summary>
    /// フセンの状態を表す列挙
    /// </summary>
    public enum LabelStateType
    {
        /// <summary>
        /// None is 0, and the members without a value run on to ReverseDisplay at 15.
        /// </summary>
        None,
        Calc,
        Edit,
        New,
        Modify,
        Refer,
        ModifySearch,
        ReferSearch,
        Normal,
        ModifyRecord,
        Entry,
        ReferLog,
        Reconcile,
        ReconcileUnlock,
        ReverseCreate,
        ReverseDisplay,
        // 他の版の名前
        ReadOnly = Refer, Enable = Edit, InputLock = Edit, Valid = Refer,
        // 他の版の名前 (N310/N810)
        Delete = 100, DataHold = 101,
        // N910 の名前（別名・別の版の値）
        EditMode = Edit,
        /// <summary>
        /// EditModeLocked is fixed at 16, the next number after ReverseDisplay, so it is its own
        /// state and not an alias of Edit.
        /// </summary>
        EditModeLocked = 16,
        /// <summary>
        /// KmkInputLock shares 16 with EditModeLocked, so the two compare equal and a switch can
        /// hold only one of them.
        /// </summary>
        KmkInputLock = EditModeLocked,
        // 別の版の名前（A210）
        OriginalRegist = 102,
        // A260 の名前（別名・別の版の値）
        参照 = Refer, 変更 = Modify, 検索表示 = ReferSearch, 検索変更 = ModifySearch,
        // N810 の名前（別名・別の版の値）
        Deleted = Delete,
        // A250 の名前（別名・別の版の値）
        AddNew = New, Loaded = Refer,
    }
}
