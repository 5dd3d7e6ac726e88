using System;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    public partial class TormetoPrintSettingsDialog
    {
        /// <summary>片面印刷の設定を扱う帳票なら true</summary>
        public bool OneSideSettingSupport { get; set; }

        /// <summary>OK で閉じる前に、選んだプリンター・用紙で印刷できるかを確かめさせます（Cancel で閉じません）。</summary>
        public event EventHandler<ValidatePrinterEventArgs> ValidatePrinter;

        /// <summary>選んだ用紙を確かめさせ、印刷できるなら true を返します。</summary>
        private bool RaiseValidatePrinter()
        {
            if (this.ValidatePrinter == null)
            {
                return true;
            }
            ValidatePrinterEventArgs args = new ValidatePrinterEventArgs(new System.Drawing.Printing.PrinterSettings().PrinterName,
                this.PrintCondition.GetOutputAreaSize(OutputType.Print));
            this.ValidatePrinter(this, args);
            return !args.Cancel;
        }
    }
}
