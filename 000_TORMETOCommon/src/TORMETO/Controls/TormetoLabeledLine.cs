/*
 * Paints a caption with an etched horizontal rule beside it, as a separator that never takes
 * focus. OnPaint measures the text, places it by the horizontal part of TextAlign, and fills the
 * remaining width on each side with a dark line over a light line. Changes to Text and TextAlign
 * trigger a repaint. A mnemonic in the caption moves focus to the next control in tab order.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きの横線（「集計条件 ─────」）
    /// </summary>
    public class TormetoLabeledLine : Control, IAutoTopMargin
    {
        public TormetoLabeledLine()
        {
            // User painting with double buffering avoids flicker. ResizeRedraw repaints on every
            // resize, so the rule always spans the current width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            // The control cannot be selected, so tabbing passes over it.
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        /// <summary>見出しの位置</summary>
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlign
        {
            get { return m_TextAlign; }
            set { m_TextAlign = value; Invalidate(); }
        }

        private ContentAlignment m_TextAlign = ContentAlignment.MiddleLeft;

        [DefaultValue(true)]
        public bool AutoTopMargin { get; set; } = true;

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
            // The caption cannot hold focus, so a matching mnemonic forwards focus to the next tab
            // stop after this control, wrapping around at the end.
            if (Enabled && Visible && IsMnemonic(charCode, Text) && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, false);
                return true;
            }
            return false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Text is always vertically centered; only the left, center or right part of TextAlign
            // is used.
            TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font, Size.Empty, flags);
            // Left-aligned captions start at 0, so no rule is drawn before them.
            int textX = 0;
            if (m_TextAlign == ContentAlignment.MiddleCenter || m_TextAlign == ContentAlignment.TopCenter || m_TextAlign == ContentAlignment.BottomCenter)
            {
                textX = (Width - textSize.Width) / 2;
            }
            else if (m_TextAlign == ContentAlignment.MiddleRight || m_TextAlign == ContentAlignment.TopRight || m_TextAlign == ContentAlignment.BottomRight)
            {
                textX = Width - textSize.Width;
            }
            int y = Height / 2;
            // Leaves a 2-pixel gap before the caption. When textX is 2 or less, the left rule is
            // omitted.
            if (!string.IsNullOrEmpty(Text) && textX > 2)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, textX - 2, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, textX - 2, y + 1);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(textX, 0, textSize.Width, Height), Enabled ? ForeColor : SystemColors.GrayText, flags);
            // Example: width 200, text 60 wide and centered give textX 70, a left rule from 0 to
            // 68, text from 70 to 130, and a right rule from 132 to 199. With empty text the rule
            // spans the whole width.
            int x = string.IsNullOrEmpty(Text) ? 0 : textX + textSize.Width + 2;
            if (x < Width)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, x, y, Width - 1, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, Width - 1, y + 1);
            }
        }
    }
}
