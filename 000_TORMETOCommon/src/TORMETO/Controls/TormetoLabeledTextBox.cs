/*
 * Wraps one TormetoTextBox under a caption and passes most properties straight through. It adds a
 * few features of its own: a standard prompt built from the caption, a saved copy of the text for
 * change detection, and trimming on Complete. TextChanged and KeyDown of the inner box are
 * re-raised through this control's On methods, and Validating2 and F8Press are re-raised with this
 * control as sender. PreEnter fires before the usual Enter handling, after which focus passes to
 * the inner box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きのテキストボックス
    /// </summary>
    [DefaultEvent("TextChanged")]
    public class TormetoLabeledTextBox : TormetoLabeledControlBase
    {
        private readonly TormetoTextBox m_TextBox = new TormetoTextBox();

        public TormetoLabeledTextBox()
        {
            m_TextBox.AutoTextSize = false;
            // Going through OnTextChanged and OnKeyDown makes this control the sender and runs any
            // overrides of those methods in derived classes.
            m_TextBox.TextChanged += (s, e) => OnTextChanged(e);
            // These two events are declared on this class and re-raised with this control as
            // sender; the inner box's event args pass through unchanged.
            m_TextBox.Validating2 += (s, e) => Validating2?.Invoke(this, e);
            m_TextBox.KeyDown += (s, e) => OnKeyDown(e);
            m_TextBox.F8Press += (s, e) => F8Press?.Invoke(this, e);
            Controls.Add(m_TextBox);
        }

        /// <summary>テキストボックス</summary>
        [Browsable(false)]
        public TormetoTextBox TextBox
        {
            get { return m_TextBox; }
        }

        protected override Control InputControl
        {
            get { return m_TextBox; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // The text is stored only in the inner box; the container's own Text is never set.
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value; }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return m_TextBox.MaxLength; }
            // Unlike the money and number wrappers, the value is passed on as given, with no
            // mapping of zero or negative values.
            set { m_TextBox.MaxLength = value; }
        }

        [DefaultValue(0)]
        public int LimitLength
        {
            get { return m_TextBox.LimitLength; }
            set { m_TextBox.LimitLength = value; }
        }

        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags AllowTextFlags
        {
            get { return m_TextBox.AllowTextFlags; }
            set { m_TextBox.AllowTextFlags = value; }
        }

        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags FilterTextFlags
        {
            get { return m_TextBox.FilterTextFlags; }
            set { m_TextBox.FilterTextFlags = value; }
        }

        [DefaultValue(false)]
        public bool TrimStartMode
        {
            get { return m_TextBox.TrimStartMode; }
            set { m_TextBox.TrimStartMode = value; }
        }

        [DefaultValue(false)]
        public bool TrimEndMode
        {
            get { return m_TextBox.TrimEndMode; }
            set { m_TextBox.TrimEndMode = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return m_TextBox.ReadOnly; }
            set { m_TextBox.ReadOnly = value; }
        }

        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign
        {
            get { return m_TextBox.TextAlign; }
            set { m_TextBox.TextAlign = value; }
        }

        [DefaultValue(true)]
        public bool WordWrap
        {
            get { return m_TextBox.WordWrap; }
            set { m_TextBox.WordWrap = value; }
        }

        public new ImeMode ImeMode
        {
            get { return m_TextBox.ImeMode; }
            set { m_TextBox.ImeMode = value; }
        }

        /// <summary>AllowTextFlags のほかに入力できる文字</summary>
        public char[] AllowChars
        {
            get { return m_TextBox.AllowChars; }
            set { m_TextBox.AllowChars = value; }
        }

        /// <summary>入力できない文字</summary>
        public char[] DenyChars
        {
            get { return m_TextBox.DenyChars; }
            set { m_TextBox.DenyChars = value; }
        }

        [DefaultValue(false)]
        public bool Multiline
        {
            get { return m_TextBox.Multiline; }
            // PerformLayout re-runs layout after the line settings change, since the inner box's
            // shape depends on them.
            set { m_TextBox.Multiline = value; PerformLayout(); }
        }

        /// <summary>複数行のときの行数</summary>
        [DefaultValue(0)]
        public int MaxLine
        {
            get { return m_TextBox.MaxLine; }
            set { m_TextBox.MaxLine = value; PerformLayout(); }
        }

        [DefaultValue(ScrollBars.None)]
        public ScrollBars ScrollBars
        {
            get { return m_TextBox.ScrollBars; }
            set { m_TextBox.ScrollBars = value; }
        }

        public char PasswordChar
        {
            get { return m_TextBox.PasswordChar; }
            set { m_TextBox.PasswordChar = value; }
        }

        /// <summary>見出しの文字色</summary>
        public System.Drawing.Color LabelForeColor
        {
            // These three properties go to the base class's Label, not to the text box.
            get { return Label.ForeColor; }
            set { Label.ForeColor = value; }
        }

        /// <summary>見出しの位置</summary>
        public System.Drawing.ContentAlignment LabelTextAlign
        {
            get { return Label.TextAlign; }
            set { Label.TextAlign = value; }
        }

        /// <summary>見出しの &amp; をニーモニックにする</summary>
        [DefaultValue(true)]
        public bool UseMnemonic
        {
            get { return Label.UseMnemonic; }
            set { Label.UseMnemonic = value; }
        }

        /// <summary>標準の案内（見出しの入力を促す）</summary>
        public string GetStandardMessage()
        {
            // Strips mnemonic markers and any part from the first "(" onward, then appends the
            // prompt. Example: "Name(&N)" becomes "Name(N)", then "Name", and the result is
            // "Nameを入力してください。". A "(" at position 0 is kept, and an empty caption returns an empty
            // string.
            string label = LabelText.Replace("(&", "(").Replace("&", string.Empty);
            int paren = label.IndexOf('(');
            if (paren > 0) label = label.Substring(0, paren);
            return label.Length == 0 ? string.Empty : label + "を入力してください。";
        }

        public void Clear()
        {
            m_TextBox.Clear();
        }

        /// <summary>
        /// Starts empty, so until BackupText is called, IsTextModified is true whenever the box
        /// holds any text.
        /// </summary>
        private string m_BackupText = string.Empty;

        /// <summary>いまの文字を覚える</summary>
        public void BackupText()
        {
            m_BackupText = m_TextBox.Text;
        }

        /// <summary>覚えた文字から変わったか</summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsTextModified
        {
            // This is an ordinal string comparison against the saved copy, so changing the text
            // and then changing it back counts as unmodified.
            get { return m_TextBox.Text != m_BackupText; }
        }

        /// <summary>入力を確定する（前後の空白を除く）</summary>
        public void Complete()
        {
            string text = m_TextBox.Text;
            if (TrimStartMode) text = text.TrimStart(' ', '\u3000');
            if (TrimEndMode) text = text.TrimEnd(' ', '\u3000');
            // Text is reassigned only when trimming actually removed something.
            if (text != m_TextBox.Text)
            {
                m_TextBox.Text = text;
            }
        }

        /// <summary>入る前に発生する</summary>
        public event EventHandler PreEnter;

        /// <summary>読みを受け取るテキストボックス（IME の読みを渡す相手）</summary>
        [DefaultValue(null)]
        public TormetoLabeledTextBox KanaPartner { get; set; }

        public int SelectionStart
        {
            get { return m_TextBox.SelectionStart; }
            set { m_TextBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return m_TextBox.SelectionLength; }
            set { m_TextBox.SelectionLength = value; }
        }

        public void SelectAll()
        {
            m_TextBox.SelectAll();
        }

        /// <summary>値の検証</summary>
        public event EventHandler<ValidatingEventArgs> Validating2;

        /// <summary>F8 が押された</summary>
        public event EventHandler F8Press;

        protected override void OnEnter(EventArgs e)
        {
            // Raised before base.OnEnter, so its handlers run before Enter handlers and before
            // focus moves into the inner box.
            PreEnter?.Invoke(this, e);
            base.OnEnter(e);
            // Focus moves on into the inner box so typing can start right away.
            m_TextBox.Focus();
        }
    }
}
