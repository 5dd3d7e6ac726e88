namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// フセンダイアログ結果
    /// </summary>
    public enum LabelDialogResult
    {
        /// <summary>
        /// 更新／OK
        /// </summary>
        Update = 0,
        /// <summary>
        /// キャンセル
        /// </summary>
        Cansel = 1,
        /// <summary>
        /// 削除
        /// </summary>
        Delete = 2,
        // 他の版の名前
        OK = Update,
        // 他の版の名前
        Cancel = Cansel,
        // 他の版の名前 (N310/N810)
        Changed = Update, Deleted = Delete,
        // 別の版の名前（A210）
        CancelAndDelete = 3,
        // N810 の名前（別名・別の版の値）
        Ok = Update,
        // A250 の名前（別名・別の版の値）
        Decide = Update,
    }
}
