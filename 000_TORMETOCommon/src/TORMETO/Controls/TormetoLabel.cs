/*
 * A Label that can size itself from a character count rather than from its text. AdjustSize runs
 * when AutoTextSize, MaxTextLength, MaxLine, BorderStyle or the font changes. It sets the size
 * only when AutoTextSize is on, MaxTextLength is positive and the base AutoSize is off. Painting
 * adds an optional gradient background from DefaultLabelStyle, plus a path that draws disabled
 * text in ForeColor instead of the system gray.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ラベル。AutoTextSize のとき幅を MaxTextLength（半角文字数）、高さを MaxLine 行に合わせる。
    /// </summary>
    public class TormetoLabel : Label
    {
        private bool m_AutoTextSize = true;
        private int m_MaxTextLength;
        private int m_MaxLine;
        private bool m_TextBoxBorder;
        private LabelGradientMode m_GradientMode;
        private bool m_InfoBackground;

        [DefaultValue(true)]
        public bool AutoTextSize
        {
            get { return m_AutoTextSize; }
            set { m_AutoTextSize = value; AdjustSize(); }
        }

        /// <summary>表示する最大文字数（半角）</summary>
        [DefaultValue(0)]
        public int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; AdjustSize(); }
        }

        /// <summary>最大行数（0 は 1 行）</summary>
        [DefaultValue(0)]
        public int MaxLine
        {
            get { return m_MaxLine; }
            set { m_MaxLine = value; AdjustSize(); }
        }

        /// <summary>テキストボックス風の枠</summary>
        [DefaultValue(false)]
        public bool TextBoxBorder
        {
            get { return m_TextBoxBorder; }
            // Goes through the BorderStyle setter below, so the size is recomputed for the 3D
            // border.
            set { m_TextBoxBorder = value; BorderStyle = value ? BorderStyle.Fixed3D : BorderStyle.None; }
        }

        /// <summary>枠（枠の太さだけ AutoTextSize の高さと幅が変わる）</summary>
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            // Hides the base property so that every border change also resizes.
            set { base.BorderStyle = value; AdjustSize(); }
        }

        /// <summary>無効のとき灰色で表示する</summary>
        [DefaultValue(true)]
        public bool UseDisabledColor { get; set; } = true;

        [DefaultValue(LabelGradientMode.None)]
        public LabelGradientMode GradientMode
        {
            get { return m_GradientMode; }
            set { m_GradientMode = value; Invalidate(); }
        }

        /// <summary>情報表示用の背景色</summary>
        [DefaultValue(false)]
        public bool InfoBackground
        {
            get { return m_InfoBackground; }
            // Only true sets a colour; setting false leaves BackColor as it is.
            set { m_InfoBackground = value; if (value) BackColor = SystemColors.Info; }
        }

        /// <summary>文字数を全角で数える</summary>
        [DefaultValue(true)]
        public bool BasedCharacter { get; set; } = true;

        /// <summary>文字を上に揃える（null は TextAlign のまま）</summary>
        [DefaultValue(null)]
        public bool? TopAlign
        {
            get { return m_TopAlign; }
            set
            {
                m_TopAlign = value;
                // null leaves TextAlign unchanged.
                if (value == true) TextAlign = ContentAlignment.TopLeft;
                else if (value == false) TextAlign = ContentAlignment.MiddleLeft;
            }
        }

        private bool? m_TopAlign;

        /// <summary>高さの補正（画素）</summary>
        [DefaultValue(0)]
        public int CorrectHeight { get; set; }

        /// <summary>幅の補正（画素）</summary>
        [DefaultValue(0)]
        public int CorrectWidth { get; set; }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSize();
        }

        private void AdjustSize()
        {
            // The base AutoSize takes precedence; while it is on, the character-based size is not
            // applied.
            if (!m_AutoTextSize || m_MaxTextLength <= 0 || AutoSize)
            {
                return;
            }
            // Any border counts as 4 pixels.
            int border = BorderStyle == BorderStyle.None ? 0 : 4;
            int lines = m_MaxLine > 0 ? m_MaxLine : 1;
            // Example: with no padding, no border, MaxLine 0 and CorrectHeight 0, the height is
            // one line height plus 2. The width is TextSizing.WidthOf with 2 extra pixels, plus
            // CorrectWidth.
            Size = new Size(TextSizing.WidthOf(Font, m_MaxTextLength, Padding.Horizontal + border + 2) + CorrectWidth,
                TextSizing.LineHeight(Font) * lines + Padding.Vertical + border + 2 + CorrectHeight);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // An empty client area falls back to the base painting, so no gradient brush is made
            // for a zero-size rectangle.
            if (m_GradientMode == LabelGradientMode.None || ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (Brush b = DefaultLabelStyle.CreateGradientBrush(m_GradientMode, ClientRectangle, BackColor))
            {
                e.Graphics.FillRectangle(b, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // When disabled with UseDisabledColor off, the text is drawn here in ForeColor,
            // word-wrapped from the top-left rather than by TextAlign.
            if (Enabled || UseDisabledColor)
            {
                base.OnPaint(e);
                return;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
