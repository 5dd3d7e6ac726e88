namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 照会の画面が処理の終わりに状態バーに出す文言です。
    /// </summary>
    public static class Caption
    {
        /// <summary>照会を取り消したとき</summary>
        public const string MSG_PROGRESS_CANCEL = Messages.OperationCanceled;

        /// <summary>照会が終わったとき</summary>
        public const string MSG_PROGRESS_END = Messages.InquiryCompleted;
    }
}
