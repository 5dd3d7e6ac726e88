/*
 * Carries the printer name and the printable area size to ValidatePrinter handlers. A handler sets
 * Cancel, inherited from CancelEventArgs, to keep the dialog open.
 */
using System.ComponentModel;
using System.Drawing;

namespace TORMETO.UITools
{
    /// <summary>
    /// 印刷設定で選んだプリンタ・用紙の検証のイベントデータ（Cancel で選び直させる）
    /// </summary>
    public class ValidatePrinterEventArgs : CancelEventArgs
    {
        public ValidatePrinterEventArgs(string printerName, SizeF outputAreaSize)
        {
            PrinterName = printerName;
            OutputAreaSize = outputAreaSize;
        }

        public string PrinterName { get; private set; }

        /// <summary>印刷できる範囲の大きさ（帳票設計の単位 Document：１／３００インチ）</summary>
        public SizeF OutputAreaSize { get; private set; }
    }
}
