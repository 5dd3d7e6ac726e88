using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>帳票をプレビューします。</summary>
        protected virtual void OnFilePreview()
        {
            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.PreviewDialog);
        }
    }
}
