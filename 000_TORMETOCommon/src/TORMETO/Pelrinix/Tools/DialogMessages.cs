namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 照会の画面が表示を終えたときに状態バーに出すメッセージです。
    /// </summary>
    public static class DialogMessages
    {
        /// <summary>表示を取り消したとき</summary>
        public const string Canceled = Messages.OperationCanceled;

        /// <summary>表示が終わったとき</summary>
        public const string Appreciate = Messages.InquiryCompleted;
    }
}
