using System;
using System.Drawing.Printing;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    public partial class TormetoPrintSettingsDialog
    {
        /// <summary>
        /// OK で閉じる前に、印刷するプリンターと印刷できる範囲を渡して起こします。Cancel にすると閉じません。
        /// </summary>
        public event EventHandler<ValidatePrinterEventArgs> ValidatePrinter;

        /// <summary>文字の濃さ（トナーセーブ）を設定させないなら true</summary>
        public bool FontGradationDisable { get; set; }

        /// <summary>ValidatePrinter を起こします。続けてよければ true です。</summary>
        private bool OnValidatePrinter()
        {
            EventHandler<ValidatePrinterEventArgs> handler = this.ValidatePrinter;
            if (handler == null)
            {
                return true;
            }
            ValidatePrinterEventArgs args = new ValidatePrinterEventArgs(new PrinterSettings().PrinterName,
                this.PrintCondition.GetOutputAreaSize(OutputType.Print));
            handler(this, args);
            return !args.Cancel;
        }
    }
}
