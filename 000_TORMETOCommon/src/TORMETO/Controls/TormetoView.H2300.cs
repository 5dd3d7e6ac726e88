/*
 * Lets a screen stop the table from moving to its first input cell: MoveToFirstInputCell calls
 * OnEnterFirstCellFocus first and gives up when a handler sets Handled.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>固定列と明細の境目で列幅を変えられるか</summary>
        [DefaultValue(true)]
        public bool SplitterEnabled { get; set; } = true;

        /// <summary>
        /// 最初の入力できるセルに入る前に起きます。Handled にすると入りません（一覧の画面で入力枠を最初の行に置かないとき）。
        /// </summary>
        public event EventHandler<HandleCellEventArgs> EnterFirstCellFocus;

        /// <summary>EnterFirstCellFocus を起こし、処理済みにされたら true を返します。</summary>
        private bool OnEnterFirstCellFocus()
        {
            EventHandler<HandleCellEventArgs> handler = this.EnterFirstCellFocus;
            if (handler == null)
            {
                return false;
            }
            // Handlers get a fixed position (0, 0) and an empty cell name, and only the Handled
            // flag they set is read back.
            HandleCellEventArgs args = new HandleCellEventArgs(new Point(0, 0), string.Empty);
            handler(this, args);
            return args.Handled;
        }
    }
}
