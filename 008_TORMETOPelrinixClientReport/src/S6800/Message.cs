namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// メッセージを表す定数を定義クラス
    /// </summary>
    static class Message
    {
        /// <summary>
        /// 対象データが無い時のメッセージ
        /// </summary>
        internal const string NoData = "出力するデータがありません。";

        /// <summary>
        /// 起動時検証に失敗した時のメッセージ
        /// </summary>
        internal const string EntityError = "発生記録請求一覧表をプリントし、エラー項目を確認して下さい。";
    }
}
