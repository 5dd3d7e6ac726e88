namespace TORMETO.Controls
{
    /// <summary>
    /// 検索ボックスのボタンの表示
    /// </summary>
    public enum SearchBoxMode
    {
        /// <summary>通常（虫めがね）</summary>
        Normal,
        /// <summary>検索する</summary>
        Search,
        /// <summary>消す（×）</summary>
        Clear,
        /// <summary>入力あり</summary>
        Enabled,
        /// <summary>検索の結果を表示中</summary>
        SearchResult,
        /// <summary>絞り込みの結果を表示中</summary>
        ControlResult,
    }
}
