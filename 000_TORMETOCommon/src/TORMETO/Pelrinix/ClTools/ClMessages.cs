namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の画面がステータスバーに出すメッセージです。
    /// </summary>
    public static class ClMessages
    {
        /// <summary>画面に表示し終えたとき</summary>
        public const string CLMSG00041 = "表示しました。";
    }
}
