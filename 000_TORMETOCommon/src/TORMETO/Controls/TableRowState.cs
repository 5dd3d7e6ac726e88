namespace TORMETO.Controls
{
    /// <summary>
    /// 入力行の状態
    /// </summary>
    public enum TableRowState
    {
        /// <summary>既存の行</summary>
        Added,
        /// <summary>挿入中の行（まだ追加されていない）</summary>
        Unadded,
        /// <summary>挿入する行</summary>
        Insert,

        // 呼び出し側が使う別名
        Editing = Unadded,
        Empty = Unadded,
        Finishing = Added,
        Inserting = Unadded,
        New = Unadded,
        NewRow = Unadded,
        Unselected = Added,
        Unused = Unadded,
    }
}
