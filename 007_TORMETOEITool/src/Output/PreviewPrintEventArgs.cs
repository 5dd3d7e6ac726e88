/*
 * Carries the result of the formal-print settings screen when printing is set up from the preview.
 * The handler writes that screen's result into DialogResult.
 */
using System;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// プレビューから正式印刷の設定をするときの引数です。処理した側が DialogResult に設定画面の結果を返します。
    /// </summary>
    public class PreviewPrintEventArgs : EventArgs
    {
        /// <summary>
        /// The starting result is given here, and the handler can replace it through the settable
        /// property.
        /// </summary>
        public PreviewPrintEventArgs(FormalPrintDialogResult dialogResult)
        {
            this.DialogResult = dialogResult;
        }

        /// <summary>正式印刷の設定画面の結果</summary>
        public FormalPrintDialogResult DialogResult { get; set; }
    }
}
