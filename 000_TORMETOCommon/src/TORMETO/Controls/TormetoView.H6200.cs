using System;
using System.Drawing;

namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>
        /// 表に入ったとき（入力中のセルがなく AutoInputMode のとき）、最初の入力できるセルに入る前に起きます。
        /// Handled を true にすると最初のセルに入りません。
        /// </summary>
        public event EventHandler<HandleCellEventArgs> EnterFirstCellFocus;

        /// <summary>分割線（固定列の境）をユーザーが動かせるか。false にすると分割線で列の幅を変える列をなくします。</summary>
        public bool SplitterEnabled
        {
            get { return m_SplitterEnabled; }
            set
            {
                m_SplitterEnabled = value;
                if (!value)
                {
                    this.SplitterResizeColumnIndex = -1;
                }
            }
        }

        private bool m_SplitterEnabled = true;

        /// <summary>EnterFirstCellFocus を起こします。</summary>
        /// <returns>最初のセルに入らないなら true</returns>
        protected virtual bool OnEnterFirstCellFocus()
        {
            if (EnterFirstCellFocus == null)
            {
                return false;
            }
            HandleCellEventArgs args = new HandleCellEventArgs(new Point(-1, -1), string.Empty);
            EnterFirstCellFocus(this, args);
            return args.Handled;
        }
    }
}
