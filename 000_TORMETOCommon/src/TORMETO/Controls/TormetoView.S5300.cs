using System;

namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>
        /// フォーカスを受けて最初のセルに自動で入る前に起こります。Handled にすると最初のセルには入りません。
        /// </summary>
        public event EventHandler<HandleCellEventArgs> EnterFirstCellFocus;

        /// <summary>範囲を分けるスプリッターを使うかどうか</summary>
        public bool SplitterEnabled { get; set; }
    }
}
