/*
 * Fixed-size modal form with one text box, prefilled with the current title and limited to 30
 * characters, and OK and Cancel buttons that set the dialog result directly. After OK the caller
 * reads TitleText, which returns the box text with leading and trailing whitespace trimmed, so an
 * all-blank entry gives an empty string.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 印刷条件のタイトル（名前）を入力させる画面です。
    /// </summary>
    public class PelrinixTitleNameDialog : Form
    {
        /// <summary>タイトルの最大の長さ</summary>
        public const int MaxTitleLength = 30;

        /// <summary>
        /// MaxLength limits what can be typed, and the Hiragana IME mode starts the box in Japanese
        /// input.
        /// </summary>
        private readonly TormetoTextBox m_TextBox = new TormetoTextBox() { Location = new Point(12, 32), Width = 300, MaxLength = MaxTitleLength, ImeMode = ImeMode.Hiragana };

        /// <summary>コンストラクタ</summary>
        /// <param name="titleText">今のタイトル</param>
        public PelrinixTitleNameDialog(string titleText)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label() { Text = "タイトル名(&T)", Location = new Point(12, 10), AutoSize = true };
            TormetoButton ok = new TormetoButton() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 68), Size = new Size(75, 25) };
            TormetoButton cancel = new TormetoButton() { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(237, 68), Size = new Size(75, 25) };
            // A null title shows as an empty box.
            this.m_TextBox.Text = titleText ?? string.Empty;
            this.Text = "タイトル名の入力";
            this.ClientSize = new Size(324, 105);
            this.Controls.AddRange(new Control[] { label, this.m_TextBox, ok, cancel });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>入力したタイトル（前後の空白を除きます）</summary>
        public string TitleText
        {
            // Trimmed on each read, so the result can be shorter than what the box shows.
            get { return this.m_TextBox.Text.Trim(); }
        }
    }
}
