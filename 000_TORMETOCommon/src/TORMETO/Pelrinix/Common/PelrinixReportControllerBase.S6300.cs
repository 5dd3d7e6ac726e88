namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>照会を中止したときの状態表示</summary>
        public const string USER_CANCEL = TORMETO.Pelrinix.Tools.Messages.OperationCanceled;

        /// <summary>照会を終えたときの状態表示</summary>
        public const string COMPLETE = TORMETO.Pelrinix.Tools.Messages.InquiryCompleted;
    }
}
