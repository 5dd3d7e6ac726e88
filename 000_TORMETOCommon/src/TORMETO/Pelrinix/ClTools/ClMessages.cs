namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の画面がステータスバーに出すメッセージです。
    /// </summary>
    public static class ClMessages
    {
        /// <summary>画面に表示し終えたとき</summary>
        public const string CLMSG00041 = "表示しました。";

        // H5100 の名前（別名・別の版の値）
        /// <summary>画面に表示し終えたとき</summary>
        public const string CompletedView = CLMSG00041;

        /// <summary>画面の表示を取り消したとき</summary>
        public const string CanceledView = "表示を中止しました。";
    }
}
