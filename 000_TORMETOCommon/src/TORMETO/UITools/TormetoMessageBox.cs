using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// メッセージボックス
    /// </summary>
    public static class TormetoMessageBox
    {
        public static DialogResult Show(string text)
        {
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
            return ShowQuestion(owner, text, caption, true);
        }

        /// <summary>はい・いいえを問う（はいで true、isDefaultButtonOK で「はい」を既定にする）</summary>
        public static bool ShowQuestion(IWin32Window owner, string text, string caption, bool isDefaultButtonOK)
        {
            return Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                isDefaultButtonOK ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>はい・いいえ・キャンセルを問う。キャンセルで false、ほかは result に「はい」かを入れて true。</summary>
        public static bool ShowConfirm(IWin32Window owner, string text, string caption, ref bool result)
        {
            DialogResult answer = Show(owner, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
            {
                return false;
            }
            result = answer == DialogResult.Yes;
            return true;
        }
    }
}
