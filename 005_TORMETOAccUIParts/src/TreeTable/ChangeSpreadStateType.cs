namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 処理の変更種別を示す
    /// </summary>
    public enum ChangeSpreadStateType
    {
        /// <summary>
        /// 指定の行を開く
        /// </summary>
        Open,
        /// <summary>
        /// 指定の行を閉じる
        /// </summary>
        Close,
        /// <summary>
        /// すべての行を開く
        /// </summary>
        AllOpen,
        /// <summary>
        /// すべての行を閉じる
        /// </summary>
        AllClose,
        // 部品（005）での呼び名
        closing = Close, opening = Open,
    }
}
