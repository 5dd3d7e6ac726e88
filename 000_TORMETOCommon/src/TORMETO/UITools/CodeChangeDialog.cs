/*
 * A TormetoDialog that shows the current code read-only and takes a new code in a TormetoTextBox.
 * The text box's allowed characters, denied characters and length limit are exposed as
 * pass-through properties. OK is intercepted so the dialog reaches the base handler only when the
 * new code is non-empty and differs from the current one.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// コード変更のダイアログ。いまのコードを表示し、新しいコードを入力させます。
    /// 新しいコードが空、またはいまのコードと同じなら OK で閉じません。
    /// </summary>
    public class CodeChangeDialog : TormetoDialog
    {
        private readonly Label m_LabelCurrent = new Label();
        private readonly TextBox m_TextCurrent = new TextBox();
        private readonly Label m_LabelNew = new Label();
        private readonly TormetoTextBox m_TextNew = new TormetoTextBox();

        public CodeChangeDialog()
        {
            this.Text = "コードの変更";
            this.ClientSize = new Size(330, 130);

            m_LabelCurrent.Text = "現在のコード";
            m_LabelCurrent.AutoSize = true;
            m_LabelCurrent.Location = new Point(12, 17);
            // The current code is read-only and out of the tab order, so Tab never stops on it.
            m_TextCurrent.ReadOnly = true;
            m_TextCurrent.TabStop = false;
            m_TextCurrent.Location = new Point(110, 14);
            m_TextCurrent.Size = new Size(200, 19);

            m_LabelNew.Text = "新しいコード(&N)";
            m_LabelNew.AutoSize = true;
            m_LabelNew.Location = new Point(12, 47);
            m_TextNew.Location = new Point(110, 44);
            m_TextNew.Size = new Size(200, 19);
            m_TextNew.TabIndex = 0;

            this.Controls.AddRange(new Control[] { m_LabelCurrent, m_TextCurrent, m_LabelNew, m_TextNew });
            // The new-code box has focus when the dialog opens.
            this.ActiveControl = m_TextNew;
        }

        /// <summary>いまのコード</summary>
        public string CurrentCode
        {
            get { return m_TextCurrent.Text; }
            set { m_TextCurrent.Text = value; }
        }

        /// <summary>入力された新しいコード</summary>
        public string NewCode
        {
            get { return m_TextNew.Text; }
            set { m_TextNew.Text = value; }
        }

        /// <summary>新しいコードに入力できる文字</summary>
        public AllowTextFlags AllowTextFlags
        {
            get { return m_TextNew.AllowTextFlags; }
            set { m_TextNew.AllowTextFlags = value; }
        }

        /// <summary>新しいコードに入力できない文字</summary>
        public char[] DenyChars
        {
            get { return m_TextNew.DenyChars; }
            set { m_TextNew.DenyChars = value; }
        }

        /// <summary>新しいコードの最大文字数</summary>
        public int LimitCodeLength
        {
            get { return m_TextNew.LimitLength; }
            set { m_TextNew.LimitLength = value; }
        }

        protected override void ClickOkButton()
        {
            // Null or empty input is refused, focus goes back to the new-code box, and the dialog
            // stays open.
            if (string.IsNullOrEmpty(this.NewCode))
            {
                TormetoMessageBox.ShowExclamation(this, "新しいコードを入力してください。", this.Text);
                m_TextNew.Focus();
                return;
            }
            // The comparison is ordinal and case-sensitive, so a current "abc" with a new "ABC"
            // passes this check and OK goes through.
            if (this.NewCode == this.CurrentCode)
            {
                TormetoMessageBox.ShowExclamation(this, "現在のコードと異なるコードを入力してください。", this.Text);
                m_TextNew.Focus();
                return;
            }
            base.ClickOkButton();
        }
    }
}
