namespace TORMETO.Controls
{
    /// <summary>
    /// 入力行の状態
    /// </summary>
    public enum TableRowState
    {
        /// <summary>既存の行</summary>
        Added,
        /// <summary>まだ追加されていない最終の行（空行、入力中の行）</summary>
        Unadded,
        /// <summary>途中に挿入する行</summary>
        Insert,

        // 呼び出し側が使う別名
        Editing = Added,
        Empty = Unadded,
        Finishing = Unadded,
        Inserting = Unadded,
        New = Unadded,
        NewRow = Unadded,
        Unselected = Added,
        Unused = Unadded,
    }
}
