using System;

namespace TORMETO.UITools
{
    public partial class TormetoPrintSettingsDialog
    {
        /// <summary>
        /// OK で閉じる前に、選んだ用紙で印字できる大きさを知らせます。Cancel にすると画面を閉じません。
        /// </summary>
        public event EventHandler<ValidatePrinterEventArgs> ValidatePrinter;

        /// <summary>選んだ用紙を検証します。閉じてよければ true。</summary>
        private bool OnValidatePrinter()
        {
            if (this.FontGradationDisable)
            {
                this.PrintCondition.PrintFontGradations = 0;
            }
            EventHandler<ValidatePrinterEventArgs> handler = this.ValidatePrinter;
            if (handler == null)
            {
                return true;
            }
            ValidatePrinterEventArgs args = new ValidatePrinterEventArgs(string.Empty,
                this.PrintCondition.GetOutputAreaSize(TORMETO.BaseFramework.OutputType.Print));
            handler(this, args);
            return !args.Cancel;
        }
    }
}
