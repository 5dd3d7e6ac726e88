/*
 * Lets the preview screen ask for printing through an argument-less event; when there are no
 * subscribers, raising it does nothing.
 */
using System;

namespace TORMETO.OutputTools
{
    public partial class OutputDocument
    {
        /// <summary>プレビューの画面から印刷を求められたとき起きます。</summary>
        public event Action PrintFromPreview;

        /// <summary>プレビューの画面からの印刷を知らせます。</summary>
        public void RaisePrintFromPreview()
        {
            this.PrintFromPreview?.Invoke();
        }
    }
}
