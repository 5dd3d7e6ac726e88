/*
 * Wraps message boxes in two ways. The static methods forward to the standard MessageBox and
 * choose the overload without an owner when none is given. An instance holds the text, caption,
 * buttons, icon and default button. Its Show uses the standard box when OptionMessage is empty;
 * otherwise it builds its own form with the icon, text, a checkbox and buttons, and copies the
 * checkbox state back into OptionChecked after the form closes. The instance helpers overwrite
 * Buttons and Icon before showing, so those values stay changed afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// メッセージボックス。静的メソッドは標準のメッセージボックスを出す。
    /// インスタンスは OptionMessage のチェックボックス（「以後表示しない」など）付きの画面を出し、OptionChecked で結果を返す。
    /// </summary>
    public class TormetoMessageBox
    {
        private readonly IWin32Window m_Owner;

        public TormetoMessageBox(IWin32Window owner)
        {
            m_Owner = owner;
            Text = string.Empty;
            Caption = string.Empty;
            Buttons = MessageBoxButtons.OK;
            Icon = MessageBoxIcon.None;
            // The defaults give a plain OK box with no icon and the first button as default;
            // OptionMessage starts null, so the standard box is used.
            DefaultButton = MessageBoxDefaultButton.Button1;
        }

        /// <summary>本文</summary>
        public string Text { get; set; }

        /// <summary>見出し</summary>
        public string Caption { get; set; }

        public MessageBoxButtons Buttons { get; set; }

        public MessageBoxIcon Icon { get; set; }

        public MessageBoxDefaultButton DefaultButton { get; set; }

        /// <summary>チェックボックスの文字（null・空ならチェックボックスを出さない）</summary>
        public string OptionMessage { get; set; }

        /// <summary>チェックボックスの状態</summary>
        public bool OptionChecked { get; set; }

        /// <summary>はい・いいえを問う（はいで true）</summary>
        public bool ShowQuestion(bool isDefaultButtonOK)
        {
            Buttons = MessageBoxButtons.YesNo;
            Icon = MessageBoxIcon.Question;
            // Also changes DefaultButton, which stays set for later calls on the same instance.
            DefaultButton = isDefaultButtonOK ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2;
            return Show() == DialogResult.Yes;
        }

        /// <summary>警告を出す</summary>
        public void ShowExclamation()
        {
            Buttons = MessageBoxButtons.OK;
            Icon = MessageBoxIcon.Exclamation;
            Show();
        }

        /// <summary>情報を出す</summary>
        public void ShowInformation()
        {
            Buttons = MessageBoxButtons.OK;
            Icon = MessageBoxIcon.Information;
            Show();
        }

        /// <summary>画面を出して押されたボタンを返す</summary>
        public DialogResult Show()
        {
            // Without option text the checkbox is not shown and OptionChecked is not updated.
            if (string.IsNullOrEmpty(OptionMessage))
            {
                return Show(m_Owner, Text, Caption, Buttons, Icon, DefaultButton);
            }
            // The form and its child controls are disposed when the using block ends.
            using (Form form = new Form())
            {
                form.Text = Caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                // With no owner the form centres on the screen, and ShowDialog below runs without
                // an owner.
                form.StartPosition = m_Owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.AutoSize = true;
                // The form sizes itself to the table, which in turn sizes itself to its contents.
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
                PictureBox picture = new PictureBox { Size = new Size(32, 32), Margin = new Padding(0, 0, 12, 0) };
                // An icon value with no system icon, None included, leaves the picture box empty
                // but still 32 pixels wide.
                Icon icon = IconOf(Icon);
                if (icon != null)
                {
                    picture.Image = icon.ToBitmap();
                }
                // Long text wraps at 480 pixels; a height of 0 sets no height limit.
                Label label = new Label { Text = Text, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(0, 6, 0, 12) };
                CheckBox option = new CheckBox { Text = OptionMessage, AutoSize = true, Checked = OptionChecked };
                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
                Button[] created = CreateButtons(Buttons);
                // Added in reverse order to a right-to-left flow, so the buttons read in created
                // order from left to right and end at the right edge. Example: YesNo shows Yes,
                // then No.
                for (int i = created.Length - 1; i >= 0; i--)
                {
                    buttons.Controls.Add(created[i]);
                }
                layout.Controls.Add(picture, 0, 0);
                layout.Controls.Add(label, 1, 0);
                layout.Controls.Add(option, 1, 1);
                layout.Controls.Add(buttons, 0, 2);
                layout.SetColumnSpan(buttons, 2);
                form.Controls.Add(layout);
                // Maps Button1 to Button3 onto indexes 0 to 2 and clamps to the last button.
                // Example: Button3 with YesNo gives index 2, clamped to 1, which is No.
                int defaultIndex = DefaultButton == MessageBoxDefaultButton.Button3 ? 2 : DefaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
                Button defaultButton = created[Math.Min(defaultIndex, created.Length - 1)];
                form.AcceptButton = defaultButton;
                // Focus is moved once the form is visible; AcceptButton by itself only handles
                // Enter.
                form.Shown += (s, e) => defaultButton.Focus();
                foreach (Button button in created)
                {
                    // Escape maps to the button whose result is Cancel, or to the only button of a
                    // one-button form; AbortRetryIgnore has neither, so Escape has no button
                    // there.
                    if (button.DialogResult == DialogResult.Cancel || (created.Length == 1))
                    {
                        form.CancelButton = button;
                    }
                }
                // The result is the DialogResult of the clicked button; closing the form from the
                // title bar gives Cancel.
                DialogResult result = m_Owner == null ? form.ShowDialog() : form.ShowDialog(m_Owner);
                // Copied back whichever way the form was closed.
                OptionChecked = option.Checked;
                return result;
            }
        }

        private static Button[] CreateButtons(MessageBoxButtons buttons)
        {
            // Any other value, including OK, falls to the default single OK button.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { NewButton("OK", DialogResult.OK), NewButton("キャンセル", DialogResult.Cancel) };
                case MessageBoxButtons.YesNo:
                    return new[] { NewButton("はい(&Y)", DialogResult.Yes), NewButton("いいえ(&N)", DialogResult.No) };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { NewButton("はい(&Y)", DialogResult.Yes), NewButton("いいえ(&N)", DialogResult.No), NewButton("キャンセル", DialogResult.Cancel) };
                case MessageBoxButtons.RetryCancel:
                    return new[] { NewButton("再試行(&R)", DialogResult.Retry), NewButton("キャンセル", DialogResult.Cancel) };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { NewButton("中止(&A)", DialogResult.Abort), NewButton("再試行(&R)", DialogResult.Retry), NewButton("無視(&I)", DialogResult.Ignore) };
                default:
                    return new[] { NewButton("OK", DialogResult.OK) };
            }
        }

        private static Button NewButton(string text, DialogResult result)
        {
            // Each button carries its DialogResult, so clicking it closes the modal form with that
            // result.
            return new Button { Text = text, DialogResult = result, Size = new Size(88, 24), UseVisualStyleBackColor = true };
        }

        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Exclamation: return SystemIcons.Exclamation;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                case MessageBoxIcon.Error: return SystemIcons.Error;
                default: return null;
            }
        }

        public static DialogResult Show(string text)
        {
            // Uses the standard box with no owner, caption or icon.
            return MessageBox.Show(text);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return owner == null ? MessageBox.Show(text, caption, buttons, icon, defaultButton)
                : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>警告を出す</summary>
        public static void ShowExclamation(string text)
        {
            ShowExclamation(null, text, string.Empty);
        }

        public static void ShowExclamation(IWin32Window owner, string text)
        {
            ShowExclamation(owner, text, string.Empty);
        }

        public static void ShowExclamation(IWin32Window owner, string text, string caption)
        {
            Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>情報を出す</summary>
        public static void ShowInformation(string text)
        {
            ShowInformation(null, text, string.Empty);
        }

        public static void ShowInformation(IWin32Window owner, string text)
        {
            ShowInformation(owner, text, string.Empty);
        }

        public static void ShowInformation(IWin32Window owner, string text, string caption)
        {
            Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>はい・いいえを問う（はいで true）</summary>
        public static bool ShowQuestion(IWin32Window owner, string text, string caption)
        {
            // Yes is the default button.
            return ShowQuestion(owner, text, caption, true);
        }

        /// <summary>はい・いいえを問う（はいで true、isDefaultButtonOK で「はい」を既定にする）</summary>
        public static bool ShowQuestion(IWin32Window owner, string text, string caption, bool isDefaultButtonOK)
        {
            return Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                isDefaultButtonOK ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>クライアントを起動できなかったとき、その理由を出す（起動できたときは何も出さない）</summary>
        public static void ShowLaunchResult(IWin32Window owner, TORMETO.BaseFramework.ClientLaunchResult result, string caption)
        {
            // Any other launch result shows nothing.
            switch (result)
            {
                case TORMETO.BaseFramework.ClientLaunchResult.NotFound:
                    ShowExclamation(owner, "指定された処理が見つからないため、起動できません。", caption);
                    break;
                case TORMETO.BaseFramework.ClientLaunchResult.Failed:
                    ShowExclamation(owner, "処理を起動できませんでした。", caption);
                    break;
            }
        }

        /// <summary>はい・いいえ・キャンセルを問う。キャンセルで false、ほかは result に「はい」かを入れて true。</summary>
        public static bool ShowConfirm(IWin32Window owner, string text, string caption, ref bool result)
        {
            DialogResult answer = Show(owner, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel returns false and leaves result as the caller passed it.
            if (answer == DialogResult.Cancel)
            {
                return false;
            }
            // Yes or No both return true, and result records which one was chosen.
            result = answer == DialogResult.Yes;
            return true;
        }
    }
}
