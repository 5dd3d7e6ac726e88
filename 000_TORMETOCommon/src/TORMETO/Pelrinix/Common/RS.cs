namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の画面が使う文字列のリソースです。
    /// </summary>
    public static class RS
    {
        /// <summary>共通の情報メッセージ</summary>
        public static class CommonInfo
        {
            /// <summary>メッセージの文</summary>
            public static class Text
            {
                /// <summary>照会（計算）を取り消したとき</summary>
                public const string I101 = TORMETO.Pelrinix.Tools.Messages.OperationCanceled;
            }
        }
    }
}
