using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>印を付けた行をプレビューします。</summary>
        protected virtual void OnFilePreview()
        {
            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.PreviewDialog);
        }

        /// <summary>印刷に使うプリンターを選ばせます。</summary>
        protected virtual void OnFilePrintSetting()
        {
            using (PrintDialog dialog = new PrintDialog() { UseEXDialog = true })
            {
                dialog.ShowDialog(this);
            }
        }
    }
}
