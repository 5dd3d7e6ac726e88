/*
 * A GroupBox that can draw itself as a caption followed by a horizontal rule instead of a frame.
 * It can also report a preferred height that ends at a chosen child control. Layout and AutoSize
 * consult GetPreferredSize, so setting BottomControl requests layout, while switching the drawing
 * style only repaints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// グループボックス。LabeledLineVisible のとき枠の代わりに見出し付きの横線で描く。
    /// AutoSize のとき BottomControl の下端までの高さにする。
    /// </summary>
    public class TormetoGroupBox : GroupBox
    {
        private bool m_LabeledLineVisible;
        private Control m_BottomControl;

        public TormetoGroupBox()
        {
            // 余白なしで並ぶ（デザイナはフローの中に余白なしで置いている）
            Margin = new Padding(0);
        }

        /// <summary>上余白を文字の高さに合わせて自動で取る</summary>
        [DefaultValue(true)]
        public bool AutoTopMargin { get; set; } = true;

        /// <summary>高さの基準にする下端のコントロール</summary>
        [DefaultValue(null)]
        public Control BottomControl
        {
            get { return m_BottomControl; }
            // Re-layout so an auto-sized parent calls GetPreferredSize again with the new bottom
            // child.
            set { m_BottomControl = value; PerformLayout(); }
        }

        /// <summary>見出し付きの横線で描く</summary>
        [DefaultValue(false)]
        public bool LabeledLineVisible
        {
            get { return m_LabeledLineVisible; }
            set { m_LabeledLineVisible = value; Invalidate(); }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            // Applies only when the control is a direct child; otherwise the base size is kept.
            if (m_BottomControl != null && m_BottomControl.Parent == this)
            {
                // Example: child Bottom 80, child bottom margin 3 and own bottom padding 5 give a
                // height of 88; the width stays the base value.
                size.Height = m_BottomControl.Bottom + m_BottomControl.Margin.Bottom + Padding.Bottom;
            }
            return size;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!m_LabeledLineVisible)
            {
                base.OnPaint(e);
                return;
            }
            TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.SingleLine;
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font, Size.Empty, flags);
            // The caption goes at the top-left corner, in gray when disabled; no frame is drawn in
            // this mode.
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, 0), Enabled ? ForeColor : SystemColors.GrayText, flags);
            // The rule sits at half the caption height and starts 2 pixels past the caption's
            // width. The second, lighter line one pixel lower gives it an etched look.
            int y = textSize.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, textSize.Width + 2, y, Width - 1, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, textSize.Width + 2, y + 1, Width - 1, y + 1);
        }
    }
}
