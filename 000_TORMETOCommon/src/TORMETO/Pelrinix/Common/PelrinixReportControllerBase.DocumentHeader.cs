using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>出力の見出しの設定（帳票が読み込み時に会社名・暦を設定し、出力のとき使います）</summary>
        protected OutputDocumentHeader DocumentHeader { get; } = new OutputDocumentHeader();
    }
}
