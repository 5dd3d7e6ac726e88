namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 帳票の画面が使う定数です。
    /// </summary>
    public static class BCon
    {
        /// <summary>文字列の定数</summary>
        public static class Str
        {
            /// <summary>状態バーに出すメッセージ</summary>
            public static class C
            {
                /// <summary>照会を取り消したとき</summary>
                public const string Canceled = Messages.OperationCanceled;

                /// <summary>照会が終わったとき</summary>
                public const string Ready = Messages.InquiryCompleted;
            }
        }
    }
}
