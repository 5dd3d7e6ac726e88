using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きの横線（「集計条件 ─────」）
    /// </summary>
    public class TormetoLabeledLine : Control
    {
        public TormetoLabeledLine()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        protected override Size DefaultSize
        {
            get { return new Size(200, 16); }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>ニーモニック（&amp;X）で次のコントロールへフォーカスを移す</summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (CanProcessMnemonic() && IsMnemonic(charCode, Text) && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, false);
                return true;
            }
            return false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font, Size.Empty, flags);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, 0, textSize.Width, Height), Enabled ? ForeColor : SystemColors.GrayText, flags);
            int y = Height / 2;
            int x = string.IsNullOrEmpty(Text) ? 0 : textSize.Width + 2;
            if (x < Width)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, x, y, Width - 1, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, Width - 1, y + 1);
            }
        }
    }
}
