/*
 * Draws an etched separator line. It draws horizontally when the control is at least as wide as it
 * is tall, otherwise vertically. Each line is a dark line with a light line one pixel below it or
 * to its right, centred across the thin side.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 区切りの線（幅が高さより大きければ横線、でなければ縦線）
    /// </summary>
    public class TormetoLine : Control
    {
        public TormetoLine()
        {
            // User painting with ResizeRedraw repaints the whole control after each resize, so the
            // centred line follows the new size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        /// <summary>幅を文字数で決める（線では使わない）</summary>
        public bool AutoTextSize { get; set; }

        protected override Size DefaultSize
        {
            get { return new Size(100, 2); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A square control counts as wide and gets a horizontal line; the default 100×2 size
            // draws at y = 1.
            if (Width >= Height)
            {
                int y = Height / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width - 1, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width - 1, y + 1);
            }
            else
            {
                int x = Width / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, x, 0, x, Height - 1);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, x + 1, 0, x + 1, Height - 1);
            }
        }
    }
}
