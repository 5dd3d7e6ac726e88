/*
 * Builds a composite input from a caption label, a code text box, a square reference button and a
 * name label, laid out left to right in OnLayout from character counts. The code box's own events
 * are raised again as this control's events, with this control as sender. m_FixedCode holds the
 * last accepted code. Leaving the box or calling CompleteCodeText runs ValidateCode only when the
 * text differs from it. ValidateCode tidies the text and raises CodeTextValidating2. A successful
 * validation, a CodeText assignment or an uncancelled reference click stores the text as the new
 * accepted value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// コードと名称の入力（見出し・コード・参照ボタン・名称）。
    /// コードは確定時に前後の空白を除き、FillZeroFlag のとき数字のコードを 0 で埋め、CodeTextValidating2 で検証させる。
    /// 検証で取り消されたとき AutoRestore ならば前の値に戻す。参照ボタンまたは F8 で ClickReferButton2 を発生させる。
    /// </summary>
    [DefaultEvent("CodeTextChanged")]
    public class TormetoCodeSet : UserControl
    {
        private readonly TormetoLabel m_Label = new TormetoLabel();
        private readonly TormetoTextBox m_CodeTextBox = new TormetoTextBox();
        private readonly TormetoRefButton m_ReferButton = new TormetoRefButton();
        private readonly TormetoLabel m_NameLabel = new TormetoLabel();
        /// <summary>
        /// A negative value, the default -1, makes OnLayout size the caption to its measured text;
        /// 0 hides the caption.
        /// </summary>
        private int m_MaxLabelLength = -1;
        private int m_MaxCodeLength = 10;
        private int m_MaxNameLength = 20;
        /// <summary>
        /// Last accepted code. Validation is skipped while the box still holds it, and AutoRestore
        /// puts it back when validation is cancelled.
        /// </summary>
        private string m_FixedCode = string.Empty;

        public TormetoCodeSet()
        {
            m_Label.AutoSize = false;
            m_Label.AutoTextSize = false;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            m_CodeTextBox.AutoTextSize = false;
            m_CodeTextBox.ImeMode = ImeMode.Disable;
            m_NameLabel.AutoSize = false;
            m_NameLabel.AutoTextSize = false;
            m_NameLabel.AutoEllipsis = true;
            m_NameLabel.TextAlign = ContentAlignment.MiddleLeft;
            m_NameLabel.BorderStyle = BorderStyle.FixedSingle;
            // The forwarding handlers raise this control's events with this control as sender, so
            // subscribers do not see the inner text box as sender.
            m_CodeTextBox.TextChanged += (s, e) => CodeTextChanged?.Invoke(this, e);
            m_CodeTextBox.Leave += (s, e) => CodeTextLeave?.Invoke(this, e);
            m_CodeTextBox.Enter += (s, e) => CodeTextEnter?.Invoke(this, e);
            m_CodeTextBox.Validated += (s, e) => CodeTextValidated?.Invoke(this, e);
            m_CodeTextBox.Validating += CodeTextBox_Validating;
            // F8 starts the reference only when F8EventSupport is on and the button is shown;
            // PerformClick does not check either setting.
            m_CodeTextBox.F8Press += (s, e) => { if (F8EventSupport && m_ReferButtonVisible) OnClickReferButton(); };
            m_ReferButton.Click += (s, e) => OnClickReferButton();
            Controls.AddRange(new Control[] { m_Label, m_CodeTextBox, m_ReferButton, m_NameLabel });
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>ヘルプの ID</summary>
        [DefaultValue("")]
        public string HelpContentsId { get; set; } = string.Empty;

        /// <summary>F1 でヘルプを出す</summary>
        [DefaultValue(false)]
        public bool HelpEnabled { get; set; }

        /// <summary>コードの入力</summary>
        [Browsable(false)]
        public TormetoTextBox CodeTextBox
        {
            get { return m_CodeTextBox; }
        }

        /// <summary>参照ボタン</summary>
        [Browsable(false)]
        public TormetoRefButton ReferButton
        {
            get { return m_ReferButton; }
        }

        /// <summary>見出し</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return m_Label.Text; }
            // Layout runs again because, with a negative MaxLabelLength, the caption width is
            // measured from this text.
            set { m_Label.Text = value; PerformLayout(); }
        }

        /// <summary>見出し（Text と同じ）</summary>
        public string LabelText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>コード</summary>
        public string CodeText
        {
            get { return m_CodeTextBox.Text; }
            // Null becomes empty, and the value is also taken as the accepted code, so a code set
            // from the program is not validated again when focus leaves the box.
            set { m_CodeTextBox.Text = value ?? string.Empty; m_FixedCode = m_CodeTextBox.Text; }
        }

        /// <summary>名称</summary>
        public string NameText
        {
            get { return m_NameLabel.Text; }
            set { m_NameLabel.Text = value ?? string.Empty; }
        }

        /// <summary>コードが空のときに表示する名称</summary>
        public string NameTextWithEmptyCode { get; set; } = string.Empty;

        /// <summary>見出しの幅（半角文字数）。0 は見出しを出さず、指定しなければ見出しの文字に合わせます。</summary>
        [DefaultValue(-1)]
        public int MaxLabelLength
        {
            get { return m_MaxLabelLength; }
            set { m_MaxLabelLength = value; PerformLayout(); }
        }

        /// <summary>コード欄の幅（半角文字数）</summary>
        [DefaultValue(10)]
        public int MaxCodeLength
        {
            get { return m_MaxCodeLength; }
            set { m_MaxCodeLength = value; PerformLayout(); }
        }

        /// <summary>名称欄の幅（半角文字数、0 は名称を表示しない）</summary>
        [DefaultValue(20)]
        public int MaxNameLength
        {
            get { return m_MaxNameLength; }
            set { m_MaxNameLength = value; PerformLayout(); }
        }

        /// <summary>入力できるコードの長さ</summary>
        [DefaultValue(0)]
        public int LimitLength
        {
            get { return m_CodeTextBox.LimitLength; }
            set { m_CodeTextBox.LimitLength = value; }
        }

        /// <summary>入力できるコードの長さ（Unicode の文字数）</summary>
        [DefaultValue(0)]
        public int LimitUnicodeLength
        {
            // 0 maps to 32767, the text box's default MaxLength, in both directions: setting 0
            // stores 32767, and reading 32767 returns 0.
            get { return m_CodeTextBox.MaxLength == 32767 ? 0 : m_CodeTextBox.MaxLength; }
            set { m_CodeTextBox.MaxLength = value > 0 ? value : 32767; }
        }

        /// <summary>数字のコードを左 0 で埋める</summary>
        [DefaultValue(false)]
        public bool FillZeroFlag { get; set; }

        /// <summary>0 で埋める長さ（0 は LimitLength）</summary>
        [DefaultValue(0)]
        public int FillZeroLength { get; set; }

        [DefaultValue(false)]
        public bool TrimStartMode
        {
            get { return m_CodeTextBox.TrimStartMode; }
            set { m_CodeTextBox.TrimStartMode = value; }
        }

        [DefaultValue(false)]
        public bool TrimEndMode
        {
            get { return m_CodeTextBox.TrimEndMode; }
            set { m_CodeTextBox.TrimEndMode = value; }
        }

        /// <summary>コードに入力できる文字</summary>
        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags AllowCodeTextFlags
        {
            get { return m_CodeTextBox.AllowTextFlags; }
            set { m_CodeTextBox.AllowTextFlags = value; }
        }

        /// <summary>貼り付け時にコードから除く文字以外の種類</summary>
        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags FilterCodeTextFlags
        {
            get { return m_CodeTextBox.FilterTextFlags; }
            set { m_CodeTextBox.FilterTextFlags = value; }
        }

        /// <summary>検証で取り消されたとき前のコードに戻す</summary>
        [DefaultValue(false)]
        public bool AutoRestore { get; set; }

        [DefaultValue(true)]
        public bool AutoTextSize { get; set; } = true;

        [DefaultValue(true)]
        public bool AutoTopMargin { get; set; } = true;

        [DefaultValue(false)]
        public bool GroupBoxVisible { get; set; }

        [DefaultValue(false)]
        public bool LabelTopAlign
        {
            get { return m_Label.TextAlign == ContentAlignment.TopLeft; }
            set { m_Label.TextAlign = value ? ContentAlignment.TopLeft : ContentAlignment.MiddleLeft; }
        }

        /// <summary>参照ボタンの高さを 1 画素縮める</summary>
        [DefaultValue(false)]
        public bool Shrink1Pixel
        {
            get { return m_ReferButton.Shrink1Pixel; }
            set { m_ReferButton.Shrink1Pixel = value; }
        }

        /// <summary>コード欄の背景色</summary>
        public Color TextBackColor
        {
            get { return m_CodeTextBox.BackColor; }
            // Transparent is replaced by the window colour, because a standard text box does not
            // accept a transparent back colour.
            set { m_CodeTextBox.BackColor = value == Color.Transparent ? SystemColors.Window : value; }
        }

        /// <summary>名称欄の背景色</summary>
        public Color NameTextBackColor
        {
            get { return m_NameLabel.BackColor; }
            set { m_NameLabel.BackColor = value; }
        }

        public new ImeMode ImeMode
        {
            get { return m_CodeTextBox.ImeMode; }
            set { m_CodeTextBox.ImeMode = value; }
        }

        /// <summary>プログラム名（メッセージの見出し）</summary>
        public string ProgramName { get; set; } = string.Empty;

        /// <summary>メッセージの見出し</summary>
        public string MessageCaption { get; set; } = string.Empty;

        /// <summary>コードに入力できない文字</summary>
        public char[] DenyCodeChars
        {
            get { return m_CodeTextBox.DenyChars; }
            set { m_CodeTextBox.DenyChars = value; }
        }

        /// <summary>F8 で参照する</summary>
        [DefaultValue(true)]
        public bool F8EventSupport { get; set; } = true;

        [DefaultValue(false)]
        public bool LabeledLineVisible { get; set; }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return m_CodeTextBox.ReadOnly; }
            // This also disables the reference button, although the F8 path and PerformClick do
            // not look at the button's Enabled state.
            set { m_CodeTextBox.ReadOnly = value; m_ReferButton.Enabled = !value; }
        }

        /// <summary>参照ボタンを表示する</summary>
        [DefaultValue(true)]
        public bool ReferButtonVisible
        {
            get { return m_ReferButtonVisible; }
            // The visibility is kept in m_ReferButtonVisible as well as on the button, and layout
            // and F8 read the field. A child's Visible reads false while its parent is hidden, so
            // the field keeps the requested setting.
            set { m_ReferButtonVisible = value; m_ReferButton.Visible = value; PerformLayout(); }
        }

        private bool m_ReferButtonVisible = true;

        /// <summary>いまのコードを確定した値として覚える（AutoRestore で戻る先）</summary>
        public void BackupCodeText()
        {
            m_FixedCode = m_CodeTextBox.Text;
        }

        /// <summary>入力中のコードを確定する（検証で取り消されたら false）</summary>
        public bool CompleteCodeText()
        {
            // Unchanged text counts as already accepted and raises no validation event; otherwise
            // ValidateCode runs with trigger None.
            if (m_CodeTextBox.Text == m_FixedCode)
            {
                return true;
            }
            return ValidateCode(ValidatingTrigger.None);
        }

        /// <summary>コードを全選択する</summary>
        public void SelectAllCodeText()
        {
            m_CodeTextBox.SelectAll();
        }

        public event EventHandler CodeTextEnter;

        public event EventHandler CodeTextValidated;

        public event EventHandler CodeTextChanged;

        public event EventHandler CodeTextLeave;

        /// <summary>コードの検証（取り消すと確定しない）</summary>
        public event EventHandler<ValidatingEventArgs> CodeTextValidating2;

        /// <summary>参照ボタンが押された</summary>
        public event EventHandler ClickReferButton;

        /// <summary>参照ボタンが押された（取り消せる）</summary>
        public event EventHandler<CancelEventArgs> ClickReferButton2;

        /// <summary>コードを確定する。検証で取り消されたら false。</summary>
        public bool ValidateCode(ValidatingTrigger trigger)
        {
            // Trims half-width and ideographic spaces from either end as the trim modes ask. Then,
            // when FillZeroFlag is on and the code is all ASCII digits, it pads the code on the
            // left with zeros to FillZeroLength, or to LimitLength when that is 0; when both are
            // 0, no padding happens. For example, "12" with LimitLength 5 becomes "00012", while
            // "A12" or an empty code is left as it is.
            string code = m_CodeTextBox.Text;
            if (TrimStartMode) code = code.TrimStart(' ', '\u3000');
            if (TrimEndMode) code = code.TrimEnd(' ', '\u3000');
            if (FillZeroFlag && code.Length > 0 && IsDigits(code))
            {
                int length = FillZeroLength > 0 ? FillZeroLength : LimitLength;
                if (length > 0)
                {
                    code = code.PadLeft(length, '0');
                }
            }
            // The tidied code is written back before the event, so handlers of CodeTextValidating2
            // read it from the box; writing it also raises CodeTextChanged.
            if (code != m_CodeTextBox.Text)
            {
                m_CodeTextBox.Text = code;
            }
            // An empty code shows NameTextWithEmptyCode before validation, so handlers see it
            // already set and may replace it.
            if (code.Length == 0)
            {
                NameText = NameTextWithEmptyCode;
            }
            ValidatingEventArgs e = new ValidatingEventArgs(trigger);
            CodeTextValidating2?.Invoke(this, e);
            // On cancel the box keeps the tidied text unless AutoRestore puts back the last
            // accepted code. m_FixedCode stays unchanged either way.
            if (e.Cancel)
            {
                if (AutoRestore)
                {
                    m_CodeTextBox.Text = m_FixedCode;
                }
                return false;
            }
            // Only a validation that is not cancelled updates the accepted code.
            m_FixedCode = m_CodeTextBox.Text;
            return true;
        }

        /// <summary>
        /// Returns true for an empty string too, which is why ValidateCode checks the length first.
        /// Only '0' to '9' count, not full-width digits.
        /// </summary>
        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        private void CodeTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (m_CodeTextBox.Text == m_FixedCode)
            {
                return;
            }
            // Focus is held in the box only when validation fails without AutoRestore. With
            // AutoRestore the old code is already back, so focus may leave.
            if (!ValidateCode(ValidatingTrigger.Validating) && !AutoRestore)
            {
                e.Cancel = true;
            }
        }

        /// <summary>参照ボタンを押したのと同じにします（参照の要求を起こします）。</summary>
        public void PerformClick()
        {
            this.OnClickReferButton();
        }

        /// <summary>
        /// Does nothing while this control is disabled. ClickReferButton is raised first, then
        /// ClickReferButton2. Its cancel only decides whether the code now in the box becomes the
        /// accepted code, so a code that a handler wrote into the box without cancelling is not
        /// validated again when focus leaves.
        /// </summary>
        protected virtual void OnClickReferButton()
        {
            if (!Enabled)
            {
                return;
            }
            ClickReferButton?.Invoke(this, EventArgs.Empty);
            CancelEventArgs e = new CancelEventArgs();
            ClickReferButton2?.Invoke(this, e);
            if (!e.Cancel)
            {
                m_FixedCode = m_CodeTextBox.Text;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Caption width: a MaxLabelLength above 0 sizes it from the character count; 0, or an
            // empty caption, gives 0 and hides the caption; a negative value measures the caption
            // text and adds 4.
            int labelWidth = m_MaxLabelLength > 0 ? TextSizing.WidthOf(Font, m_MaxLabelLength, 4)
                : (m_MaxLabelLength == 0 || string.IsNullOrEmpty(m_Label.Text) ? 0 : TextRenderer.MeasureText(m_Label.Text, Font).Width + 4);
            // All parts share the code box's height. The button is square at that height, and the
            // name label starts 2 pixels after it. For example, with caption 60, code 80 and
            // height 20, the button sits at 140 and the name at 162.
            int height = m_CodeTextBox.Height;
            int codeWidth = TextSizing.WidthOf(Font, m_MaxCodeLength, -2);
            int nameWidth = m_MaxNameLength > 0 ? TextSizing.WidthOf(Font, m_MaxNameLength, 6) : 0;
            m_Label.Visible = labelWidth > 0;
            m_Label.SetBounds(0, 0, labelWidth, height);
            m_CodeTextBox.SetBounds(labelWidth, 0, codeWidth, height);
            int buttonWidth = m_ReferButtonVisible ? height : 0;
            m_ReferButton.SetBounds(labelWidth + codeWidth, 0, buttonWidth, m_ReferButton.Shrink1Pixel ? height - 1 : height);
            m_NameLabel.Visible = nameWidth > 0;
            m_NameLabel.SetBounds(labelWidth + codeWidth + buttonWidth + 2, 0, nameWidth, height);
            if (AutoTextSize)
            {
                // With AutoTextSize, the control itself is resized to end at the name label's
                // right edge, or at the button when the name is hidden.
                Size = new Size(nameWidth > 0 ? m_NameLabel.Right : labelWidth + codeWidth + buttonWidth, height);
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // 大きさは字体と文字数から決める（AutoTextSize）ので、倍率で変えるのは位置だけ
            base.ScaleControl(factor, AutoTextSize ? specified & BoundsSpecified.Location : specified);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // A mnemonic key in the caption text moves focus to the code box rather than to the
            // caption.
            if (CanSelect && IsMnemonic(charCode, m_Label.Text))
            {
                m_CodeTextBox.Focus();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
