/*
 * A text box with a flat button docked at its right edge that Tab skips. The button's caption and
 * its click behaviour both follow SearchBoxMode. In Normal, Search and Enabled a click raises
 * ButtonClick; in any other mode it clears the text, refocuses the box and raises StopSearch.
 * Enter and Escape are intercepted in ProcessCmdKey, and the overlay text is painted after
 * WM_PAINT while the box is empty and unfocused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 検索ボックス。右端のボタンは SearchBoxMode に従い虫めがね（検索）か ×（消す）を示し、
    /// 押すと Clear のときは文字を消し、ほかは ButtonClick を発生させる。
    /// </summary>
    public class TormetoSearchBox : TormetoTextBox
    {
        private readonly Button m_Button = new Button();
        private SearchBoxMode m_SearchBoxMode;

        public TormetoSearchBox()
        {
            AutoTextSize = false;
            m_Button.Dock = DockStyle.Right;
            m_Button.Width = 18;
            m_Button.FlatStyle = FlatStyle.Flat;
            m_Button.FlatAppearance.BorderSize = 0;
            m_Button.TabStop = false;
            // The arrow cursor shows over the button instead of the text box's cursor.
            m_Button.Cursor = Cursors.Default;
            m_Button.Click += Button_Click;
            Controls.Add(m_Button);
            UpdateButton();
        }

        [DefaultValue(SearchBoxMode.Normal)]
        public SearchBoxMode SearchBoxMode
        {
            get { return m_SearchBoxMode; }
            set { m_SearchBoxMode = value; UpdateButton(); }
        }

        /// <summary>ボタンを押せる</summary>
        [DefaultValue(true)]
        public bool ClickableButton
        {
            get { return m_Button.Enabled; }
            set { m_Button.Enabled = value; }
        }

        /// <summary>Enter で次へ移る</summary>
        [DefaultValue(true)]
        public bool AutoMoveFocus { get; set; } = true;

        /// <summary>空のときに薄く出す文字</summary>
        public string OverlayText
        {
            get { return m_OverlayText; }
            set { m_OverlayText = value ?? string.Empty; Invalidate(); }
        }

        private string m_OverlayText = string.Empty;

        /// <summary>ボタンが押された</summary>
        public event EventHandler ButtonClick;

        /// <summary>検索をやめた（× ボタン・Esc）</summary>
        public event EventHandler StopSearch;

        /// <summary>Enter が押された</summary>
        public event EventHandler ReturnPress;

        /// <summary>入力を確定する（前後の空白を除く）</summary>
        public void Complete()
        {
            // Only ASCII spaces and full-width spaces are trimmed, not tabs or line breaks. Text
            // is assigned only when trimming changed it.
            string text = Text.Trim(' ', '\u3000');
            if (text != Text) Text = text;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            // The overlay is drawn over the base painting, and only while the box is empty,
            // unfocused and has overlay text.
            if (m.Msg == WM_PAINT && Text.Length == 0 && m_OverlayText.Length > 0 && !Focused)
            {
                using (System.Drawing.Graphics g = CreateGraphics())
                {
                    // The rectangle leaves a 1-pixel margin and stops before the button. With
                    // ClientSize 120×20 and the 18-pixel button it is (1, 1, 100, 18).
                    TextRenderer.DrawText(g, m_OverlayText, Font, new System.Drawing.Rectangle(1, 1, ClientSize.Width - m_Button.Width - 2, ClientSize.Height - 2), SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        private void UpdateButton()
        {
            // Clear, SearchResult and ControlResult show ×; every other mode shows 検.
            m_Button.Text = m_SearchBoxMode == SearchBoxMode.Clear || m_SearchBoxMode == SearchBoxMode.SearchResult
                || m_SearchBoxMode == SearchBoxMode.ControlResult ? "×" : "検";
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // This test lists the modes that do not clear, while UpdateButton lists the modes that
            // show ×. A mode in neither list would show 検 yet still clear.
            if (m_SearchBoxMode != SearchBoxMode.Normal && m_SearchBoxMode != SearchBoxMode.Search && m_SearchBoxMode != SearchBoxMode.Enabled)
            {
                Clear();
                Focus();
                StopSearch?.Invoke(this, EventArgs.Empty);
                return;
            }
            ButtonClick?.Invoke(this, EventArgs.Empty);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is taken only when a ReturnPress handler exists or AutoMoveFocus is false. It
            // raises ReturnPress and, with AutoMoveFocus false, also ButtonClick; returning true
            // keeps the key from the base handling.
            if (keyData == Keys.Enter && (ReturnPress != null || !AutoMoveFocus))
            {
                ReturnPress?.Invoke(this, EventArgs.Empty);
                if (!AutoMoveFocus) ButtonClick?.Invoke(this, EventArgs.Empty);
                return true;
            }
            // Escape clears only when a StopSearch handler exists and there is text; otherwise it
            // falls through to the base handling.
            if (keyData == Keys.Escape && StopSearch != null && Text.Length > 0)
            {
                Clear();
                StopSearch(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
