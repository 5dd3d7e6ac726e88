namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 呼び出し元に依頼する DB 更新の種類
    /// </summary>
    public enum RequestDBUpdateTypeEnum
    {
        /// <summary>登録</summary>
        Insert,
        /// <summary>更新</summary>
        Update,
        /// <summary>削除</summary>
        Delete,
        /// <summary>複写</summary>
        Copy,
        /// <summary>編集</summary>
        Edit,
        /// <summary>新規登録の依頼（重複の確認を含む）</summary>
        RequestInsert,
        /// <summary>編集ダイアログを表示する前の確認</summary>
        CheckBeforeShowingEditDialog,
        /// <summary>編集ダイアログを表示した後の確認</summary>
        ChecKAfterShowingEditDialog,
    }
}
