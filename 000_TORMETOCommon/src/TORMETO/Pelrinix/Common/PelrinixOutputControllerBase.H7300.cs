/*
 * Supplies a print-settings dialog titled for PDF. It is created on first use and then reused, and
 * it is a separate instance from the dialog used for printing.
 */
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixOutputControllerBase
    {
        private TormetoPrintSettingsDialog m_PdfSettingsDialog;

        /// <summary>PDF の用紙の設定画面（印刷の設定画面と同じ画面で、PDF の印刷条件を設定します）</summary>
        protected TormetoPrintSettingsDialog PdfSettingsDialog
        {
            get
            {
                if (this.m_PdfSettingsDialog == null)
                {
                    this.m_PdfSettingsDialog = new TormetoPrintSettingsDialog() { Text = "PDFの設定" };
                }
                return this.m_PdfSettingsDialog;
            }
        }
    }
}
