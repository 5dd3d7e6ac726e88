/*
 * Makes the panel's preferred size cover every child: the base size grows to each child's right
 * and bottom edge plus its margin and the panel's padding, so right-anchored children are counted
 * too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// パネル
    /// </summary>
    public class TormetoPanel : Panel
    {
        /// <summary>
        /// 自動サイズは子をすべて収める（.NET は右に寄せた子も数えるが、Mono は数えず、右寄せのボタンだけのパネルは幅 0 になる）
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            foreach (Control control in Controls)
            {
                size = new Size(Math.Max(size.Width, control.Right + control.Margin.Right + Padding.Right), Math.Max(size.Height, control.Bottom + control.Margin.Bottom + Padding.Bottom));
            }
            return size;
        }
    }
}
