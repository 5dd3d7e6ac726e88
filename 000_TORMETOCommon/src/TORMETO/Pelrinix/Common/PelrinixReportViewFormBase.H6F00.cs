/*
 * Supplies the status-bar text for a finished inquiry from the shared Messages class.
 */
namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>照会が終わったときの状態バーのメッセージ</summary>
        protected string ReadyString
        {
            get { return TORMETO.Pelrinix.Tools.Messages.InquiryCompleted; }
        }
    }
}
