namespace TORMETO.Acc.Client.Journal.AF80
{
    /// <summary>
    /// 給与仕訳取込のメッセージを定義します。
    /// </summary>
    internal static class MessageDefine
    {
        #region 定数

        /// <summary>
        /// メッセージ　指定したパスにフォルダが見つかりません
        /// </summary>
        public const string NotFoundFolder = "指定したパス'{0}'にフォルダが見つかりませんでした。";

        /// <summary>
        /// メッセージ　給与データを選択する
        /// </summary>
        public const string NoSelectedData = "受け入れるファイルを選択してください。";

        /// <summary>
        /// メッセージ　異なるカテゴリです。
        /// </summary>
        public const string PayDataDifferentCompInfo = "給与データの{0}が現在の領域と異なります。\n受入を実行してもよろしいでしょうか？";

        /// <summary>
        /// メッセージ　受けいれた後に削除するか選択する
        /// </summary>
        public const string ReceiveSuccess = "給与データの受入に成功しました。\n受入済ファイルを削除してもよろしいでしょうか？";

        /// <summary>
        /// メッセージ 受入の失敗
        /// </summary>
        public const string ReceiveFailure = "給与データの受入に失敗しました。\n\n{0}";

        /// <summary>
        /// 会計期間外エラーの詳細エラーメッセージです
        /// </summary>
        public const string ErrorDetail_CompRange = "(4)'伝票日付'が会計期間外です。";
        #endregion
    }
}
