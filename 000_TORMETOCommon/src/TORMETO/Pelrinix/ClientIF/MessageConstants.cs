using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.ClientIF
{
    /// <summary>
    /// 帳票の画面が状態欄に出す文言です（照会の終わり、中断）。
    /// </summary>
    public static partial class MessageConstants
    {
        /// <summary>照会（表示）が終わったとき</summary>
        public const string ViewComplete = Messages.InquiryCompleted;

        /// <summary>照会を中断したとき</summary>
        public const string CancelComplete = Messages.OperationCanceled;
    }
}
