namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// コードセット等の部品が置かれるダイアログ・状態
    /// </summary>
    public enum SituationType
    {
        /// <summary>指定なし</summary>
        None,
        /// <summary>メイン画面</summary>
        MainForm,
        /// <summary>条件設定ダイアログ</summary>
        Condition,
        /// <summary>検索ダイアログ</summary>
        Search,
        /// <summary>検索（結果付き）ダイアログ</summary>
        Find,
        /// <summary>グリッドのセル</summary>
        GridCell,
        /// <summary>入力画面</summary>
        Input,
        /// <summary>特殊入力画面</summary>
        SpecialInput,
        /// <summary>帳票（科目）</summary>
        Reports,
        /// <summary>帳票（相手科目）</summary>
        ReportsKmkTo,
    }
}
