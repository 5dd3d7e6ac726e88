/*
 * A non-selectable, owner-drawn label that shows an optional system icon followed by word-wrapped
 * text. AdjustSize runs whenever the icon, text, font, length, line limit or shrink mode changes.
 * It first sets the width from MaxTextLength through TextSizing. Unless ShrinkHeightMode is None,
 * it then measures the wrapped text to pick a line count and height. OnPaint draws the icon at 16
 * pixels beside the text, or scaled to fill the control when there is no text, and places the text
 * to the right of IconWidth.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 案内の文（アイコン付き）。MaxTextLength（半角文字数）で折り返し、ShrinkHeightMode に従い高さを文の行数に縮める。
    /// </summary>
    public class TormetoGuideLabel : Control
    {
        /// <summary>
        /// アイコンの種類
        /// </summary>
        public enum Icons
        {
            None,
            Information,
            Warning,
            Error,
            /// <summary>
            /// The aliases share the values of the three base kinds, so the switch in CurrentIcon
            /// covers them all.
            /// </summary>
            IconExclamation = Warning,
            Icon_Info = Information,

            // 呼び出し側が使う別名
            Confirm = Information,
            Delete = Error,
            ERR = Error,
            ExclamationMark = Warning,
            WARN = Warning,
        }

        private Icons m_IconType;
        private int m_MaxTextLength;
        private int m_MaxLine;
        private ShrinkHeightMode m_ShrinkHeightMode;

        public TormetoGuideLabel()
        {
            // With UserPaint and double buffering, OnPaint draws everything; ResizeRedraw repaints
            // on every size change.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            // Not selectable and not a tab stop, so focus passes over the label.
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        [DefaultValue(Icons.None)]
        public Icons IconType
        {
            get { return m_IconType; }
            set { m_IconType = value; AdjustSize(); Invalidate(); }
        }

        [DefaultValue(0)]
        public int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; AdjustSize(); }
        }

        /// <summary>最大行数（0 は制限なし）</summary>
        [DefaultValue(0)]
        public int MaxLine
        {
            get { return m_MaxLine; }
            set { m_MaxLine = value; AdjustSize(); }
        }

        [DefaultValue(ShrinkHeightMode.None)]
        public ShrinkHeightMode ShrinkHeightMode
        {
            get { return m_ShrinkHeightMode; }
            set { m_ShrinkHeightMode = value; AdjustSize(); }
        }

        /// <summary>MaxTextLength で幅を決める</summary>
        [DefaultValue(true)]
        public bool AutoTextSize { get; set; } = true;

        /// <summary>自動サイズの伸び縮み</summary>
        [DefaultValue(AutoSizeMode.GrowOnly)]
        public AutoSizeMode AutoSizeMode
        {
            // Exposes the protected Control auto-size mode through a public property.
            get { return GetAutoSizeMode(); }
            set { SetAutoSizeMode(value); }
        }

        private Icon CurrentIcon
        {
            get
            {
                switch (m_IconType)
                {
                    case Icons.Information: return SystemIcons.Information;
                    case Icons.Warning: return SystemIcons.Warning;
                    case Icons.Error: return SystemIcons.Error;
                    default: return null;
                }
            }
        }

        private int IconWidth
        {
            // Offset of the text column: 0 with no icon, 20 when the icon sits beside text, and
            // the whole width when there is no text, since the icon then fills the control.
            get { return m_IconType == Icons.None ? 0 : (string.IsNullOrEmpty(Text) ? Width : 20); }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            AdjustSize();
            Invalidate();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSize();
        }

        private void AdjustSize()
        {
            if (m_MaxTextLength > 0 && AutoTextSize)
            {
                // The extra pixels passed are 20 for the icon column plus 4 when an icon is shown,
                // otherwise 4.
                Width = TextSizing.WidthOf(Font, m_MaxTextLength, (m_IconType == Icons.None ? 0 : 20) + 4);
            }
            // With no shrink mode, only the width is managed.
            if (m_ShrinkHeightMode == ShrinkHeightMode.None)
            {
                return;
            }
            int lineHeight = TextSizing.LineHeight(Font);
            // Measured at the text column width, kept at least 1 so a very narrow control can
            // still be measured.
            Size text = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(System.Math.Max(1, Width - IconWidth - 4), 0), TextFormatFlags.WordBreak);
            // Rounds up to whole lines. Example: a 40-pixel measurement with 15-pixel lines gives
            // (40+14)/15 = 3. Empty text still counts as one line.
            int lines = System.Math.Max(1, (text.Height + lineHeight - 1) / lineHeight);
            if (m_MaxLine > 0 && lines > m_MaxLine)
            {
                lines = m_MaxLine;
            }
            // With an icon, the height is at least 16 so the icon is not clipped, plus 4 for the
            // top offset. Example: 2 lines of 15 with an icon gives max(30,16)+4 = 34.
            int height = System.Math.Max(lines * lineHeight, m_IconType == Icons.None ? 0 : 16) + 4;
            // Always sets the height outright; any other non-None mode only shrinks the control
            // and never grows it.
            if (m_ShrinkHeightMode == ShrinkHeightMode.Always || height < Height)
            {
                Height = height;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Icon icon = CurrentIcon;
            if (icon != null)
            {
                // 文がなければ枠いっぱいに、あれば行の高さで描く
                int size = string.IsNullOrEmpty(Text) ? System.Math.Max(16, System.Math.Min(Width, Height) - 2) : 16;
                // When text is present, the icon sits 2 pixels down, level with the text top at
                // y=2.
                e.Graphics.DrawIcon(icon, new Rectangle(0, string.IsNullOrEmpty(Text) ? 0 : 2, size, size));
            }
            Rectangle r = new Rectangle(IconWidth, 2, Width - IconWidth, Height - 2);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }
}
