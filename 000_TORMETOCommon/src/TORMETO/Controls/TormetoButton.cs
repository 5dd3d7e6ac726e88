/*
 * A button that can size its width from a half-width character count and shrink its height to a
 * common line height. Width follows MaxTextLength whenever AutoTextSize, MaxTextLength or the font
 * changes, and each layout pass trims vertical Padding so one text line still fits inside the
 * border.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ボタン。AutoTextSize のとき幅を MaxTextLength（半角文字数）に合わせる。
    /// </summary>
    public class TormetoButton : Button
    {
        private bool m_AutoTextSize = true;
        private int m_MaxTextLength;

        [DefaultValue(true)]
        public bool AutoTextSize
        {
            get { return m_AutoTextSize; }
            // Each setter recalculates at once, so setting MaxTextLength before or after
            // AutoTextSize gives the same width.
            set { m_AutoTextSize = value; AdjustWidth(); }
        }

        /// <summary>表示する最大文字数（半角）</summary>
        [DefaultValue(0)]
        public int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; AdjustWidth(); }
        }

        /// <summary>共通の高さに縮める</summary>
        [DefaultValue(false)]
        public bool ShrinkCommonHeight
        {
            get { return m_ShrinkCommonHeight; }
            // Setting it to false leaves the height as it is; only true changes it, to the line
            // height plus 10 pixels.
            set { m_ShrinkCommonHeight = value; if (value) Height = TextSizing.LineHeight(Font) + 10; }
        }

        private bool m_ShrinkCommonHeight;

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustWidth();
        }

        /// <summary>
        /// 余白（Padding）は、枠（上下 4 画素ずつ）との内側にフォントの高さを超える一行が残るまで詰める（Mono はその高さのない
        /// ボタンに文字を描かず、デザイナが文字を下げる余白を置いた高さ 22 のボタンは無地になる）
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Padding 3 and 3 with a 15-pixel font in a 22-pixel button gives over = 6 + 8 + 15 +
            // 1 - 22 = 8, so Top drops to 0 and Bottom to max(0, 3 - 5) = 0; with height 28, over
            // is 2 and only Top shrinks, to 1.
            int over = Padding.Vertical + 8 + Font.Height + 1 - Height;
            if (over > 0 && Padding.Vertical > 0)
            {
                int top = System.Math.Max(0, Padding.Top - over);
                // Top is trimmed first and Bottom gives up only the rest; the new Padding triggers
                // another layout, which stops once over is no longer positive or no vertical
                // padding is left.
                Padding = new Padding(Padding.Left, top, Padding.Right, System.Math.Max(0, Padding.Bottom - (over - (Padding.Top - top))));
            }
        }

        private void AdjustWidth()
        {
            // Nothing happens unless AutoTextSize is on, MaxTextLength is positive and AutoSize is
            // off; for example 10 characters at 7 pixels each gives width 70 + 16 = 86.
            if (m_AutoTextSize && m_MaxTextLength > 0 && !AutoSize)
            {
                Width = TextSizing.WidthOf(Font, m_MaxTextLength, 16);
            }
        }
    }
}
