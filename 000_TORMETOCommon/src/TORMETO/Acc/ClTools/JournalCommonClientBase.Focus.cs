/*
 * When the form is shown, the base OnShown runs first. Focus then moves to the first item unless
 * IsFocusFirstByShown was set false beforehand. FocusInfo holds a saved position separately.
 */
using System;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面の、退避したフォーカスの位置と、表示したときに最初の項目へフォーカスするかです。
    /// </summary>
    public abstract partial class JournalCommonClientBase
    {
        /// <summary>退避したフォーカスの位置（表の行・セルを含む）</summary>
        protected FocusInfo FocusInfo { get; set; }

        /// <summary>画面を表示したときに最初の項目へフォーカスするか</summary>
        public bool IsFocusFirstByShown { get; set; } = true;

        /// <summary>表示したとき: IsFocusFirstByShown なら最初の項目へフォーカスします。</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.IsFocusFirstByShown)
            {
                this.FocusFirst();
            }
        }
    }
}
