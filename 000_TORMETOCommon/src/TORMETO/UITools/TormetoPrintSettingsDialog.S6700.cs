/*
 * Lets the print-settings dialog ask its subscribers, before an OK close, whether the printer and
 * the printable area suit the form. OnFormClosing calls RaiseValidatePrinter and keeps the dialog
 * open when it returns false.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    public partial class TormetoPrintSettingsDialog
    {
        /// <summary>「OK」で閉じる前に、選んだプリンタ・用紙で印刷できるか調べさせます（Cancel なら閉じずに選び直させます）。</summary>
        public event EventHandler<ValidatePrinterEventArgs> ValidatePrinter;

        /// <summary>
        /// 使うプリンタと、印刷条件の用紙の印刷できる範囲（帳票設計の単位 Document、AdjustDesignValues.SetRowValue と同じ単位）で ValidatePrinter を起こします。取り消されなければ true です。
        /// </summary>
        private bool RaiseValidatePrinter()
        {
            EventHandler<ValidatePrinterEventArgs> handler = this.ValidatePrinter;
            // With no subscriber or no print condition there is nothing to check, so closing is
            // allowed.
            if (handler == null || this.PrintCondition == null)
            {
                return true;
            }
            // The name comes from a new PrinterSettings, which reports the system default printer.
            // The size is the condition's printable area for print output.
            var args = new ValidatePrinterEventArgs(new PrinterSettings().PrinterName, this.PrintCondition.GetOutputAreaSize(OutputType.Print));
            handler(this, args);
            return !args.Cancel;
        }
    }
}
