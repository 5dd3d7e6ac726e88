namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 一覧の行を編集するときの状態です。
    /// </summary>
    public enum RowSelectMode
    {
        /// <summary>編集していない</summary>
        None,

        /// <summary>新しい行を入力している</summary>
        Insert,

        /// <summary>登録済みの行を変更している</summary>
        Update,
    }
}
