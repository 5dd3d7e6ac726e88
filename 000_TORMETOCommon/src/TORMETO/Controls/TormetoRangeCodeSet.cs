/*
 * Lays out a code range input as one row: heading label, start code box and its reference button,
 * a tilde, then the end code box and its reference button. Text changes and button clicks of the
 * children are raised again as this control's own events, and F8 in either code box clicks the
 * matching reference button. Paired settings write both code boxes but read back only the start
 * box. OnLayout computes every child's bounds from the font, MaxLabelLength and MaxCodeLength, and
 * AutoTextSize decides whether the control itself is resized to fit that row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// コードの範囲の入力（見出し・開始コード・参照ボタン ～ 終了コード・参照ボタン）
    /// </summary>
    public partial class TormetoRangeCodeSet : UserControl
    {
        private readonly TormetoLabel m_Label = new TormetoLabel();
        private readonly TormetoTextBox m_FromTextBox = new TormetoTextBox();
        private readonly TormetoRefButton m_FromReferButton = new TormetoRefButton();
        private readonly Label m_Tilde = new Label();
        private readonly TormetoTextBox m_ToTextBox = new TormetoTextBox();
        private readonly TormetoRefButton m_ToReferButton = new TormetoRefButton();
        private int m_MaxLabelLength;
        /// <summary>
        /// Width of each code box in half-width characters; both boxes share it.
        /// </summary>
        private int m_MaxCodeLength = 10;

        public TormetoRangeCodeSet()
        {
            // OnLayout sets the label's width, so the label's own automatic sizing is turned off.
            m_Label.AutoSize = false;
            m_Label.AutoTextSize = false;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            m_Tilde.Text = "～";
            m_Tilde.TextAlign = ContentAlignment.MiddleCenter;
            // OnLayout gives both code boxes their width from MaxCodeLength, so their own
            // AutoTextSize is off.
            m_FromTextBox.AutoTextSize = false;
            m_ToTextBox.AutoTextSize = false;
            // Each handler raises the child's event again with this control as sender, so
            // subscribers see the range control rather than the inner box or button.
            m_FromTextBox.TextChanged += (s, e) => FromCodeTextChanged?.Invoke(this, e);
            m_ToTextBox.TextChanged += (s, e) => ToCodeTextChanged?.Invoke(this, e);
            m_FromReferButton.Click += (s, e) => ClickFromReferButton?.Invoke(this, e);
            m_ToReferButton.Click += (s, e) => ClickToReferButton?.Invoke(this, e);
            // F8 in a code box clicks its reference button, which then raises ClickFromReferButton
            // or ClickToReferButton through the handlers above.
            m_FromTextBox.F8Press += (s, e) => m_FromReferButton.PerformClick();
            m_ToTextBox.F8Press += (s, e) => m_ToReferButton.PerformClick();
            Controls.AddRange(new Control[] { m_Label, m_FromTextBox, m_FromReferButton, m_Tilde, m_ToTextBox, m_ToReferButton });
        }

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>
        /// Text is the heading label's text. Setting it re-lays out the row because, with
        /// MaxLabelLength 0, the label width is measured from this text.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return m_Label.Text; }
            set { m_Label.Text = value; PerformLayout(); }
        }

        public string FromCodeText
        {
            get { return m_FromTextBox.Text; }
            // A null value is stored as an empty string.
            set { m_FromTextBox.Text = value ?? string.Empty; }
        }

        public string ToCodeText
        {
            get { return m_ToTextBox.Text; }
            set { m_ToTextBox.Text = value ?? string.Empty; }
        }

        /// <summary>開始の入力（FromCodeText と同じ）</summary>
        public string TextFrom
        {
            get { return FromCodeText; }
            set { FromCodeText = value; }
        }

        /// <summary>終了の入力（ToCodeText と同じ）</summary>
        public string TextTo
        {
            get { return ToCodeText; }
            set { ToCodeText = value; }
        }

        [Browsable(false)]
        public TormetoRefButton FromReferButton
        {
            get { return m_FromReferButton; }
        }

        [Browsable(false)]
        public TormetoRefButton ToReferButton
        {
            get { return m_ToReferButton; }
        }

        /// <summary>
        /// 0 means the label width is measured from its text; a positive value fixes it to that
        /// many half-width characters.
        /// </summary>
        [DefaultValue(0)]
        public int MaxLabelLength
        {
            get { return m_MaxLabelLength; }
            set { m_MaxLabelLength = value; PerformLayout(); }
        }

        [DefaultValue(10)]
        public int MaxCodeLength
        {
            get { return m_MaxCodeLength; }
            set { m_MaxCodeLength = value; PerformLayout(); }
        }

        /// <summary>
        /// This getter reads only the start box and the setter writes both. So LimitLength,
        /// MaxLength, AllowCodeTextFlags and ImeMode stay paired only when they are set through
        /// this control.
        /// </summary>
        [DefaultValue(0)]
        public int LimitLength
        {
            get { return m_FromTextBox.LimitLength; }
            set { m_FromTextBox.LimitLength = value; m_ToTextBox.LimitLength = value; }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return m_FromTextBox.MaxLength; }
            set { m_FromTextBox.MaxLength = value; m_ToTextBox.MaxLength = value; }
        }

        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags AllowCodeTextFlags
        {
            get { return m_FromTextBox.AllowTextFlags; }
            set { m_FromTextBox.AllowTextFlags = value; m_ToTextBox.AllowTextFlags = value; }
        }

        /// <summary>
        /// new hides UserControl.ImeMode, so this forwarding applies only when the property is
        /// reached through a TormetoRangeCodeSet reference.
        /// </summary>
        public new ImeMode ImeMode
        {
            get { return m_FromTextBox.ImeMode; }
            set { m_FromTextBox.ImeMode = value; m_ToTextBox.ImeMode = value; }
        }

        public event EventHandler FromCodeTextChanged;
        public event EventHandler ToCodeTextChanged;
        public event EventHandler ClickFromReferButton;
        public event EventHandler ClickToReferButton;

        /// <summary>入力中のコードを確定する（前後の空白を除く）</summary>
        public void CompleteCurrent()
        {
            // String.Trim with no arguments removes all leading and trailing white space,
            // including the full-width space.
            FromCodeText = FromCodeText.Trim();
            ToCodeText = ToCodeText.Trim();
        }

        /// <summary>入力中のコードを確定する</summary>
        public void Complete()
        {
            CompleteCurrent();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // With MaxLabelLength above zero, the label width comes from TextSizing.WidthOf with 4
            // as its last argument. Otherwise it is the measured text width plus 4, or 0 when
            // there is no text, and a width of 0 hides the label.
            int labelWidth = m_MaxLabelLength > 0 ? TextSizing.WidthOf(Font, m_MaxLabelLength, 4)
                : (string.IsNullOrEmpty(m_Label.Text) ? 0 : TextRenderer.MeasureText(m_Label.Text, Font).Width + 4);
            // The row height follows the start code box, and each reference button is a square of
            // that height.
            int height = m_FromTextBox.Height;
            int codeWidth = TextSizing.WidthOf(Font, m_MaxCodeLength, 8);
            // The tilde gets the width of two half-width characters.
            int tildeWidth = TextSizing.WidthOf(Font, 2, 4);
            m_Label.Visible = labelWidth > 0;
            m_Label.SetBounds(0, 0, labelWidth, height);
            // x walks left to right. For example, with labelWidth 60, codeWidth 80, height 20 and
            // tildeWidth 20, the start box spans 60–140, its button 140–160, the tilde 160–180,
            // the end box 180–260 and its button 260–280, leaving x at 280.
            int x = labelWidth;
            m_FromTextBox.SetBounds(x, 0, codeWidth, height); x += codeWidth;
            m_FromReferButton.SetBounds(x, 0, height, height); x += height;
            m_Tilde.SetBounds(x, 0, tildeWidth, height); x += tildeWidth;
            m_ToTextBox.SetBounds(x, 0, codeWidth, height); x += codeWidth;
            m_ToReferButton.SetBounds(x, 0, height, height); x += height;
            // With AutoTextSize false the children are placed the same way, but the control keeps
            // its own size.
            if (AutoTextSize)
            {
                Size = new Size(x, height);
            }
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // Alt plus the mnemonic letter of the heading text moves focus to the start code box.
            if (CanSelect && IsMnemonic(charCode, m_Label.Text))
            {
                m_FromTextBox.Focus();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
