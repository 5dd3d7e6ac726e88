/*
 * Marks whether an input row already exists (Added, 0) or not yet (Unadded, 1); each alias takes
 * one of these two values.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// 入力行の状態
    /// </summary>
    public enum TableRowState
    {
        /// <summary>既存の行</summary>
        Added,
        /// <summary>まだ追加されていない行（最終の空行、挿入中の行）</summary>
        Unadded,

        // 呼び出し側が使う別名
        Insert = Unadded,
        /// <summary>
        /// Editing and Unselected both equal Added, so code cannot tell them apart from Added.
        /// </summary>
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
