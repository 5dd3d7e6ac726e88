/*
 * Provides a UserControl for entering a three-part hyphenated activation code: a caption label
 * followed by three text boxes separated by dash labels. The Text property joins the boxes with
 * hyphens and splits an assigned code at its hyphens. A regex Pattern gates both assignment
 * through Text and bulk paste. When the control's handle is created, a NativeWindow hook is
 * attached to each text box. It intercepts WM_PASTE and, if the clipboard holds a complete valid
 * code, fills all three boxes at once. Typing a full segment moves focus on to the next box, and
 * every box change raises the control's own TextChanged event.
 */
using TORMETO.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// アクティベーションコード入力コントロール
    /// </summary>
    public partial class ActivationCodeControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Holds the paste hooks made by InitializeNativeWindow; three more are added each time the
        /// control's handle is created.
        /// </summary>
        private List<WMPasteHookWindow> m_WindowList = new List<WMPasteHookWindow>();

        public ActivationCodeControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it configures the text boxes that method
            // creates.
            this.InitilizeTextBox();
            this.InitializeNameLabel();
            
            // A zero margin matches the DefaultValue declared on the Margin property below.
            this.Margin = new System.Windows.Forms.Padding(0);
        }

        /// <summary>
        /// Raised from the TextChanged handlers of all three boxes, once per change to any box,
        /// including changes made by the Text setter or a bulk paste.
        /// </summary>
        [Category("TORMETO")]
        [Description("アクティベーションコードが変更された時に発行します。")]
        public event System.EventHandler TextChanged;

        [Category("TORMETO")]
        [Description("見出しラベルに表示するテキストを設定します。")]
        [DefaultValue(typeof(string), "ActivationCodeControl")]
        public string LabelText
        {
            get
            {
                return this.NameLabel.Text;
            }
            set
            {
                this.NameLabel.Text = value;
            }
        }

        [Category("TORMETO")]
        [Description("見出しラベルの表示可能最大文字数を設定します。")]
        [DefaultValue(typeof(int), "20")]
        public int MaxLabelTextLength
        {
            get
            {
                return this.NameLabel.MaxTextLength;
            }
            // Layout is re-run so that the boxes start at the caption label's new right edge.
            set
            {
                this.NameLabel.MaxTextLength = value;
                UpdateLayout();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Text
        {
            get
            {
                // Joins the trimmed segments with hyphens. If every segment is empty, the result
                // "--" collapses to an empty string; boxes "ABCD", "EF" and empty give "ABCD-EF-".
                System.Text.StringBuilder textBuilder = new System.Text.StringBuilder();
                textBuilder.Append(this.TextBoxLeft.Text.Trim());
                textBuilder.Append("-");
                textBuilder.Append(this.TextBoxMiddle.Text.Trim());
                textBuilder.Append("-");
                textBuilder.Append(this.TextBoxRight.Text.Trim());
                string result = textBuilder.ToString();
                if (string.IsNullOrEmpty(result.Replace("-", string.Empty)))
                {
                    return string.Empty;
                }
                return result;
            }
            set
            {
                // A non-empty value that does not match Pattern is ignored and the boxes keep
                // their content. A null or empty value passes through, and SplitByHyphen turns it
                // into three empty segments, clearing every box.
                if (!string.IsNullOrEmpty(value) && !ValidateActivationCode(value))
                {
                    return;
                }
                // A value that passed Pattern has exactly two hyphens, so this yields three
                // segments.
                var array = this.SplitByHyphen(value);

                this.SetActivationCode(array);
            }
        }

        /// <summary>
        /// Redeclared so that DefaultValue can record zero as the default margin.
        /// </summary>
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public new Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        [Category("TORMETO")]
        [Description("テキストボックスを読み取り専用にするかどうか設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool ReadOnly
        {
            get
            {
                return this.m_ReadOnly;
            }
            set
            {
                // Only a real change is pushed down to the three boxes.
                if (this.m_ReadOnly != value)
                {
                    this.m_ReadOnly = value;
                    this.TextBoxLeft.ReadOnly = m_ReadOnly;
                    this.TextBoxMiddle.ReadOnly = m_ReadOnly;
                    this.TextBoxRight.ReadOnly = m_ReadOnly;
                }
            }
        }

        // アクティベーションコードが全て入力されているか確認する
        [Browsable(false)]
        public bool Valid
        {
            get
            {
                // True only when each box holds exactly its LimitLength characters (4 in the
                // designer settings); the characters themselves are not checked against Pattern
                // here.
                if (this.TextBoxLeft.TextLength != this.TextBoxLeft.LimitLength)
                {
                    return false;
                }
                if (this.TextBoxMiddle.TextLength != this.TextBoxMiddle.LimitLength)
                {
                    return false;
                }
                if (this.TextBoxRight.TextLength != this.TextBoxRight.LimitLength)
                {
                    return false;
                }
                return true;
            }
        }

        private bool m_ReadOnly;

        private bool m_Locked;

        [Browsable(false)]
        public bool Locked
        {
            get
            {
                return this.m_Locked;
            }
            set
            {
                this.SetLockedChar(value);
                this.m_Locked = value;
                this.Enabled = value;
            }
        }

        private void InitializeNameLabel()
        {
            this.NameLabel.ForeColor = TORMETO.Controls.DefaultLabelStyle.ForeColor;
            this.NameLabel.BackColor = TORMETO.Controls.DefaultLabelStyle.BackColor;
            this.NameLabel.BorderStyle = TORMETO.Controls.DefaultLabelStyle.BorderStyle;
            this.NameLabel.GradientMode = TORMETO.Controls.DefaultLabelStyle.GradientMode;
            this.NameLabel.TopAlign = false;
        }

        private void InitilizeTextBox()
        {
            // Every box gets the same allowed and filtered character flags, and typed letters are
            // forced to upper case.
            AllowTextFlags allowFlags = AllowTextFlags.Numeric | AllowTextFlags.Alphabet | AllowTextFlags.Symbol;
            AllowTextFlags filterFlags = AllowTextFlags.Kana;
            Action<TormetoTextBox> action = new Action<TormetoTextBox>(textBox =>
            {
                textBox.AllowTextFlags = allowFlags;
                textBox.FilterTextFlags = filterFlags;
                textBox.CharacterCasing = CharacterCasing.Upper;
            });

            action(this.TextBoxLeft);
            action(this.TextBoxMiddle);
            action(this.TextBoxRight);
        }

        private void InitializeNativeWindow()
        {
            // Called from OnHandleCreated before the base call, so each hook subscribes to
            // HandleCreated in time to be attached when that event fires. Reading Handle creates a
            // box's window if it does not exist yet.
            WMPasteHookWindow leftWindow = new WMPasteHookWindow(this, this.TextBoxLeft.Handle);
            WMPasteHookWindow middleWindow = new WMPasteHookWindow(this, this.TextBoxMiddle.Handle);
            WMPasteHookWindow rightWindow = new WMPasteHookWindow(this, this.TextBoxRight.Handle);
            this.m_WindowList.Add(leftWindow);
            this.m_WindowList.Add(middleWindow);
            this.m_WindowList.Add(rightWindow);
        }

        private string[] SplitByHyphen(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Split keeps empty parts, so "AB--CD" gives three segments with an empty middle
                // one.
                return text.Split(new char[] { '-' });
            }
            return new string[] { string.Empty, string.Empty, string.Empty };
        }

        private void SetActivationCode(string[] activationCodeArray)
        {
            // Assigns the first three segments to the left, middle and right boxes in order. Extra
            // segments are ignored and missing ones leave their boxes unchanged. Each assignment
            // fires that box's TextChanged handler.
            for (int index = 0; index < activationCodeArray.Length; index++)
            {
                if (index == 0)
                {
                    this.TextBoxLeft.Text = activationCodeArray[0];
                }
                else if (index == 1)
                {
                    this.TextBoxMiddle.Text = activationCodeArray[1];
                }
                else if (index == 2)
                {
                    this.TextBoxRight.Text = activationCodeArray[2];
                }
            }
        }

        private void PasteActivationCode()
        {
            // Reads the clipboard again rather than reusing the text CanBulkPaste checked; after
            // filling, focus and caret go to the end of the right box.
            string value = GetPasteText();
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            var array = this.SplitByHyphen(value);
            this.SetActivationCode(array);
            this.TextBoxRight.Focus();
            this.TextBoxRight.SelectionStart = this.TextBoxRight.Text.Length;
        }

        private bool CanBulkPaste()
        {
            // Trimmed clipboard text must match Pattern as one whole code. An unreadable clipboard
            // yields empty text and false, without a message box.
            string value = GetPasteText();
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return this.ValidateActivationCode(value);
        }

        private bool ValidateActivationCode(string value)
        {
            var regex = new Regex(this.Pattern);
            return regex.IsMatch(value);
        }

        private string Pattern
        {
            get
            {
                // Each four-character segment may hold A, C–H, J–Z and the digits 0, 2–7 and 9,
                // and '*' is also accepted while the control is disabled. The anchors make any
                // surrounding text or a fourth segment fail.
                if (!this.Enabled)
                {
                    // *込み
                    return "^[AC-HJ-Z02-79*]{4}-[AC-HJ-Z02-79*]{4}-[AC-HJ-Z02-79*]{4}$";
                }
                return "^[AC-HJ-Z02-79]{4}-[AC-HJ-Z02-79]{4}-[AC-HJ-Z02-79]{4}$";
            }
        }

        private string GetPasteText()
        {
            // The message box is suppressed, so a clipboard failure just gives an empty string.
            // Only Unicode text is read and it is trimmed, so a code copied with a trailing
            // newline still validates.
            IDataObject dataObj = ClipboardHelper.GetDataObject(true);
            if (dataObj == null || !dataObj.GetDataPresent(DataFormats.UnicodeText))
            {
                return string.Empty;
            }

            string value;
            value = (string)dataObj.GetData(DataFormats.UnicodeText);
            if (!string.IsNullOrEmpty(value))
            {
                return value.Trim();
            }

            return string.Empty;
        }

        private void UpdateLayout()
        {
            // Chains each control's Left to the previous control's Right on one row, then sizes
            // the control to the label's height and the right box's right edge. Setting Height and
            // Width here raises SizeChanged again only when they change, and that second pass
            // computes the same values.
            this.NameLabel.Top = 0;
            this.NameLabel.Left = 0;

            TextBoxLeft.Left = this.NameLabel.Right;
            TextBoxLeft.Top = 0;

            LabelLeft.Top = 0;
            LabelLeft.Left = TextBoxLeft.Right;

            TextBoxMiddle.Top = 0;
            TextBoxMiddle.Left = LabelLeft.Right;

            LabelRight.Top = 0;
            LabelRight.Left = TextBoxMiddle.Right;

            TextBoxRight.Top = 0;
            TextBoxRight.Left = LabelRight.Right;

            this.Height = this.NameLabel.Height;
            this.Width = TextBoxRight.Right;
        }

        private void SetLockedChar(bool locked)
        {
            var allowChars = new char[] { '*' };
            foreach (var item in new[] { this.TextBoxLeft, this.TextBoxMiddle, this.TextBoxRight })
            {
                item.AllowChars = locked ? null : allowChars;
            }
        }

        #region [WndProc]
        /// <summary>
        /// Subclasses one text box's window in place, attaching when the parent's handle is created
        /// and releasing when it is destroyed.
        /// </summary>
        private class WMPasteHookWindow : NativeWindow
        {
            private IntPtr m_Target;
            private ActivationCodeControl m_Parent;
            public WMPasteHookWindow(ActivationCodeControl parent, IntPtr target)
            {
                this.m_Target = target;
                this.m_Parent = parent;

                this.m_Parent.HandleCreated += new System.EventHandler(m_Parent_HandleCreated);
                this.m_Parent.HandleDestroyed += new System.EventHandler(m_Parent_HandleDestroyed);
            }

            void m_Parent_HandleDestroyed(object sender, System.EventArgs e)
            {
                this.ReleaseHandle();
            }

            void m_Parent_HandleCreated(object sender, System.EventArgs e)
            {
                this.AssignHandle(this.m_Target);
            }

            protected override void WndProc(ref Message m)
            {
                int msg = m.Msg;
                // A paste of a complete valid code is handled by the parent and not passed on, so
                // the box never receives the raw text. Any other paste, and every other message,
                // gets the box's normal processing, so such a paste lands in that one box.
                if (msg == 0x0302 && this.m_Parent.CanBulkPaste()) //WM_PASTE
                {
                    this.m_Parent.PasteActivationCode();
                }
                else
                {
                    base.WndProc(ref m);
                }
            }
        }
        #endregion

        protected void OnTextChangedChanged(System.EventArgs e)
        {
            if (this.TextChanged != null)
            {
                this.TextChanged(this, e);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Must come before base.OnHandleCreated, which raises HandleCreated and so attaches
            // the new hooks; layout runs afterwards.
            this.InitializeNativeWindow();
            base.OnHandleCreated(e);
            this.UpdateLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.UpdateLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.UpdateLayout();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Deferred with BeginInvoke so that the focus change happens after the current focus
            // transition ends. Whichever box was clicked, entering the control from outside lands
            // on the left box.
            this.BeginInvoke(new Action(() =>
            {
                this.TextBoxLeft.Focus();
            }));
        }

        /// <summary>
        /// 入力に応じて、次の入力箇所へカーソルを移動させる
        /// </summary>
        private void TextBoxLeft_TextChanged(object sender, System.EventArgs e)
        {
            // Advances only when the box is full and the caret sits right after the last allowed
            // character. Typing the fourth letter at the end leaves SelectionStart 4, equal to
            // LimitLength 4. Editing earlier in a full box keeps focus where it is.
            if (this.TextBoxLeft.LimitLength <= this.TextBoxLeft.Text.Length
                && this.TextBoxLeft.SelectionStart == this.TextBoxLeft.LimitLength)
            {
                this.TextBoxMiddle.Focus();
            }
            this.OnTextChangedChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 入力に応じて、次の入力箇所へカーソルを移動させる
        /// </summary>
        private void TextBoxMiddle_TextChanged(object sender, System.EventArgs e)
        {
            // Same rule as the left box, moving on to the right box.
            if (this.TextBoxMiddle.LimitLength <= this.TextBoxMiddle.Text.Length
                && this.TextBoxMiddle.SelectionStart == this.TextBoxMiddle.LimitLength)
            {
                this.TextBoxRight.Focus();
            }
            this.OnTextChangedChanged(EventArgs.Empty);
        }

        private void TextBoxRight_TextChanged(object sender, System.EventArgs e)
        {
            // The right box is the last one, so it only forwards the change.
            this.OnTextChangedChanged(EventArgs.Empty);
        }

        private void NameLabel_Click(object sender, EventArgs e)
        {
            this.TextBoxLeft.Focus();
        }
    }
}
