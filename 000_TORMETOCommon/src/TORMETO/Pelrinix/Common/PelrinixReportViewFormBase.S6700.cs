/*
 * Shows the extended print dialog for choosing a printer and disposes of it afterwards; its result
 * is not read here.
 */
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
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
