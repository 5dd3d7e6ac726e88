/*
 * A user control that wraps a multi-line TormetoTextBox and an optional reference button placed to
 * its right. Text, length limits, IME mode and back color pass straight through to the inner box,
 * and the box's TextChanged and Click are raised again as the control's own. The button, F8 in the
 * box, and PerformRefer all raise ClickRefButton, but only while UseRefer is on and the control is
 * enabled and unlocked. OnLayout sizes the box from the line count, the per-line character count
 * and CorrectHeight, so the setters for those values request a new layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TextBox
{
    /// <summary>
    /// 複数行のテキストボックスと参照ボタン（UseRefer のとき、F8 でも押せます）の WinForm部品です。
    /// 行数は MaxTextLine、1 行の幅は MaxTextLength（半角文字数）、入力できる長さは LimitTextLength（半角 1・全角 2）です。
    /// </summary>
    [DefaultEvent("TextChanged")]
    public class AccMultiLineTextBox : UserControlBase, IReferableControl
    {
        private readonly TormetoTextBox m_TextBox = new TormetoTextBox();
        private readonly TormetoRefButton m_ReferButton = new TormetoRefButton();
        private bool m_UseRefer;
        private bool m_Locked;
        private int m_CorrectHeight;

        public AccMultiLineTextBox()
        {
            m_TextBox.Multiline = true;
            m_TextBox.AcceptsReturn = true;
            m_TextBox.WordWrap = true;
            m_TextBox.AutoTextSize = false;
            // Raising the events again lets users of the control subscribe to it rather than to
            // the private box.
            m_TextBox.TextChanged += (s, e) => this.OnTextChanged(e);
            m_TextBox.Click += (s, e) => this.OnClick(e);
            // F8 is ignored unless UseRefer is on; PerformRefer then applies the enabled and
            // locked checks.
            m_TextBox.F8Press += (s, e) => { if (m_UseRefer) this.PerformRefer(); };
            // Hidden to match the initial UseRefer value of false.
            m_ReferButton.Visible = false;
            m_ReferButton.Click += (s, e) => this.PerformRefer();
            this.Controls.Add(m_TextBox);
            this.Controls.Add(m_ReferButton);
        }

        /// <summary>参照ボタンが押されたときに発生します。</summary>
        public event EventHandler ClickRefButton;

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value; }
        }

        /// <summary>入力できる長さ（半角 1・全角 2、0 は制限なし）</summary>
        [DefaultValue(0), Category("ACC")]
        public int LimitTextLength
        {
            get { return m_TextBox.LimitLength; }
            set { m_TextBox.LimitLength = value; }
        }

        /// <summary>1 行に表示する文字数（半角）</summary>
        [DefaultValue(0), Category("ACC")]
        public int MaxTextLength
        {
            get { return m_TextBox.MaxTextLength; }
            // OnLayout derives the box width from this value, which is why the setter requests a
            // new layout.
            set { m_TextBox.MaxTextLength = value; this.PerformLayout(); }
        }

        /// <summary>表示する行数</summary>
        [DefaultValue(0), Category("ACC")]
        public int MaxTextLine
        {
            get { return m_TextBox.MaxLine; }
            set { m_TextBox.MaxLine = value; this.PerformLayout(); }
        }

        /// <summary>行数から決めた高さに加える画素数</summary>
        [DefaultValue(0), Category("ACC")]
        public int CorrectHeight
        {
            get { return m_CorrectHeight; }
            set { m_CorrectHeight = value; this.PerformLayout(); }
        }

        /// <summary>参照ボタンを出すか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool UseRefer
        {
            get { return m_UseRefer; }
            set { m_UseRefer = value; m_ReferButton.Visible = value; this.PerformLayout(); }
        }

        /// <summary>入力と参照を禁止するか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool Locked
        {
            get { return m_Locked; }
            // Locking keeps the text readable but disables the button. PerformRefer also refuses
            // while the control is locked, so F8 does nothing either.
            set { m_Locked = value; m_TextBox.ReadOnly = value; m_ReferButton.Enabled = !value; }
        }

        /// <summary>
        /// Hides the base ImeMode so the setting reaches the inner text box, where the typing
        /// happens.
        /// </summary>
        public new ImeMode ImeMode
        {
            get { return m_TextBox.ImeMode; }
            set { m_TextBox.ImeMode = value; }
        }

        public override Color BackColor
        {
            get { return m_TextBox.BackColor; }
            // The color is stored on the inner box; the user control's own base background is not
            // changed.
            set { m_TextBox.BackColor = value; }
        }

        /// <summary>参照できるか（参照ボタンを出していて、フォーカスがこの中にあり、使用可能なとき）</summary>
        [Browsable(false)]
        public bool CanRefer
        {
            // Unlike PerformRefer, this also requires the focus to be inside the control.
            get { return m_UseRefer && this.ContainsFocus && this.Enabled && !m_Locked; }
        }

        /// <summary>参照ボタンを押したことにします。</summary>
        public void PerformRefer()
        {
            if (!m_UseRefer || !this.Enabled || m_Locked)
            {
                return;
            }
            // If no handler is subscribed nothing is raised, but focus still returns to the text
            // box.
            this.ClickRefButton?.Invoke(this, EventArgs.Empty);
            m_TextBox.Focus();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the user control is passed on to the inner box, so typing goes there.
            m_TextBox.Focus();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int buttonWidth = m_UseRefer ? m_ReferButton.Width : 0;
            // At least one line is used even when MaxLine is 0. For example, font height 12,
            // MaxLine 3 and CorrectHeight 4 give 40 pixels.
            int lines = Math.Max(1, m_TextBox.MaxLine);
            int height = m_TextBox.Font.Height * lines + m_CorrectHeight;
            if (this.Dock == DockStyle.Fill)
            {
                // When docked to fill, the box takes the whole client area except the button's
                // width and ignores the line-based height.
                m_TextBox.SetBounds(0, 0, Math.Max(0, this.ClientSize.Width - buttonWidth), this.ClientSize.Height);
            }
            else
            {
                // A positive MaxTextLength sets the width from half that count; for example, 40
                // becomes 20f passed to TextSizing.WidthOf. A value of 0 fills the client width to
                // the left of the button.
                int width = m_TextBox.MaxTextLength > 0 ? TextSizing.WidthOf(this.Font, m_TextBox.MaxTextLength / 2f, 8) : this.ClientSize.Width - buttonWidth;
                m_TextBox.SetBounds(0, 0, Math.Max(0, width), height);
            }
            // The button sits at the box's right edge, and its width is 0 when UseRefer is off.
            m_ReferButton.SetBounds(m_TextBox.Right, 0, buttonWidth, m_ReferButton.Height);
        }
    }
}
