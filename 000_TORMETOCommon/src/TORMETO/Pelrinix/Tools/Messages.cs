namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 帳票の画面が状態バーに出すメッセージです。
    /// </summary>
    public static class Messages
    {
        /// <summary>照会が終わったとき</summary>
        public const string InquiryCompleted = "照会が完了しました。";

        /// <summary>照会を取り消したとき</summary>
        public const string OperationCanceled = "処理を中断しました。";

        /// <summary>処理を中断したとき</summary>
        public const string ProcessBreak = OperationCanceled;

        /// <summary>照会が終わったとき（番号で呼ぶ名前）</summary>
        public const string I0003 = InquiryCompleted;

        /// <summary>処理を中断したとき（番号で呼ぶ名前）</summary>
        public const string I0017 = OperationCanceled;
    }
}
