/*
 * Base for a heading label beside an input part, which derived classes supply by overriding
 * InputControl. The width, caption and size setters call PerformLayout. OnLayout takes the label
 * width from MaxLabelLength or the measured caption. It places the input to the right of the label
 * or, with LabelTopAlign, below it at full width, then resizes the control to fit. Focus that
 * reaches the control itself, by message or by mnemonic, is passed on to the input part.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 左に見出しのラベル、右に入力部を並べるコントロールの基底。
    /// 見出しの幅は MaxLabelLength、入力部の幅は MaxTextLength（ともに半角文字数）。
    /// </summary>
    public class TormetoLabeledControlBase : UserControl, ILabeledLine, IAutoTopMargin
    {
        private readonly TormetoLabel m_Label = new TormetoLabel();
        /// <summary>
        /// -1 sizes the label to its caption, 0 hides it, and a positive value is a width in
        /// half-width characters.
        /// </summary>
        private int m_MaxLabelLength = -1;
        private int m_MaxTextLength;
        private bool m_AutoTextSize = true;
        private bool m_LabelTopAlign;

        public TormetoLabeledControlBase()
        {
            // 余白なしで並ぶ（デザイナはフローの中に余白なしで置いている）
            Margin = new Padding(0);
            m_Label.AutoSize = false;
            m_Label.AutoTextSize = false;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            // Label clicks are raised as this control's Click.
            m_Label.Click += (s, e) => OnClick(e);
            Controls.Add(m_Label);
        }

        /// <summary>起動したクライアント（参照ダイアログ・設定の保存に使う）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>見出しのラベル</summary>
        [Browsable(false)]
        public TormetoLabel Label
        {
            get { return m_Label; }
        }

        /// <summary>見出し</summary>
        public string LabelText
        {
            get { return m_Label.Text; }
            set { m_Label.Text = value; PerformLayout(); }
        }

        /// <summary>見出しの幅（半角文字数）。0 は見出しを出さず、指定しなければ見出しの文字に合わせます。</summary>
        [DefaultValue(-1)]
        public int MaxLabelLength
        {
            get { return m_MaxLabelLength; }
            set { m_MaxLabelLength = value; PerformLayout(); }
        }

        /// <summary>入力部の幅（半角文字数）</summary>
        [DefaultValue(0)]
        public virtual int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; PerformLayout(); }
        }

        [DefaultValue(true)]
        public bool AutoTextSize
        {
            get { return m_AutoTextSize; }
            set { m_AutoTextSize = value; PerformLayout(); }
        }

        /// <summary>見出しを入力部の上に置く</summary>
        [DefaultValue(false)]
        public bool LabelTopAlign
        {
            get { return m_LabelTopAlign; }
            // Only the caption alignment changes here; layout is not requested, so the placement
            // below the label appears at the next layout pass.
            set { m_LabelTopAlign = value; m_Label.TextAlign = value ? ContentAlignment.TopLeft : ContentAlignment.MiddleLeft; }
        }

        /// <summary>上余白を自動で取る</summary>
        [DefaultValue(true)]
        public bool AutoTopMargin { get; set; } = true;

        /// <summary>グループボックスで囲む</summary>
        [DefaultValue(false)]
        public bool GroupBoxVisible { get; set; }

        /// <summary>見出し付きの横線を出す</summary>
        [DefaultValue(false)]
        public bool LabeledLineVisible { get; set; }

        /// <summary>入力部の背景色</summary>
        public Color TextBackColor
        {
            // Without an input part, the getter returns the control's own BackColor and the setter
            // does nothing.
            get { return InputControl != null ? InputControl.BackColor : BackColor; }
            set { if (InputControl != null) InputControl.BackColor = value; }
        }

        /// <summary>ヘルプの ID</summary>
        [DefaultValue("")]
        public string HelpContentsId { get; set; } = string.Empty;

        /// <summary>入力部</summary>
        protected virtual Control InputControl
        {
            // null means only the label is laid out, at the label's preferred height.
            get { return null; }
        }

        /// <summary>見出しの幅（画素）</summary>
        protected int LabelWidth
        {
            get
            {
                if (m_MaxLabelLength > 0)
                {
                    return TextSizing.WidthOf(Font, m_MaxLabelLength, 4);
                }
                // When unspecified (-1), the caption is measured and 4 pixels are added; 0 or an
                // empty caption gives 0, which hides the label.
                return m_MaxLabelLength == 0 || string.IsNullOrEmpty(m_Label.Text) ? 0 : TextRenderer.MeasureText(m_Label.Text, Font).Width + 4;
            }
        }

        /// <summary>入力部の幅（画素）</summary>
        protected virtual int InputWidth
        {
            get
            {
                Control input = InputControl;
                // With AutoTextSize and a character count, the width comes from the count plus 8
                // pixels. Otherwise the input keeps its own width or fills the space beside the
                // label, whichever is larger.
                if (m_AutoTextSize && m_MaxTextLength > 0)
                {
                    return TextSizing.WidthOf(Font, m_MaxTextLength, 8);
                }
                // Example: control width 300, label 80 and input 150 give max(150, 220) = 220.
                return input == null ? 0 : Math.Max(input.Width, Width - LabelWidth);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Control input = InputControl;
            int labelWidth = LabelWidth;
            // The row height follows the input part, so the label matches it.
            int height = input != null ? input.Height : m_Label.PreferredHeight;
            // 見出しを上に置くときは、見出しと入力部をデザイナの幅で上下の二行に置く（デザイナはその幅と二行の高さに置いている）
            int top = m_LabelTopAlign && input != null ? height : 0;
            m_Label.Visible = labelWidth > 0;
            // The label row spans the full width when it sits on top.
            m_Label.SetBounds(0, 0, top > 0 ? Width : labelWidth, height);
            if (input != null)
            {
                int inputWidth = top > 0 ? Width : InputWidth;
                input.SetBounds(top > 0 ? 0 : labelWidth, top, inputWidth, input.Height);
                // The whole control is resized only for side-by-side placement with a width set by
                // character count. Otherwise only the height changes, to one row, or to two when
                // the label is on top.
                if (m_AutoTextSize && (m_MaxTextLength > 0 || m_MaxLabelLength > 0) && top == 0)
                {
                    Size = new Size(labelWidth + inputWidth, height);
                }
                else if (Height != top + height)
                {
                    Height = top + height;
                }
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        /// <summary>
        /// フォーカスを受けたら入力部へ渡す。Mono は、前の欄の検証が通らずにこの部品へ入れなかったとき、その欄を
        /// この部品のアクティブなコントロールに残し、次にフォーカスを受けたとき選び直せずに例外で終わるため。
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_SETFOCUS = 0x0007;
            // WM_SETFOCUS on the container itself is consumed and focus is moved to the input when
            // it can take it; otherwise the message gets default handling.
            if (m.Msg == WM_SETFOCUS && InputControl != null && InputControl.CanFocus)
            {
                InputControl.Focus();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>ニーモニック（見出しの &amp;X）で入力部へフォーカスを移す</summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            // Requires the caption to contain the mnemonic and this control to be selectable.
            if (InputControl != null && CanSelect && IsMnemonic(charCode, m_Label.Text))
            {
                InputControl.Focus();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
