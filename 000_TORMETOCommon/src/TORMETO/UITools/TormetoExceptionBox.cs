/*
 * Shows an exception's message as a warning, captioned with the owner form's title, or with no
 * caption when the owner is not a Form.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// 例外のメッセージの表示
    /// </summary>
    public static class TormetoExceptionBox
    {
        /// <summary>例外のメッセージを注意として出す</summary>
        public static void Show(IWin32Window owner, Exception exception)
        {
            Form form = owner as Form;
            TormetoMessageBox.ShowExclamation(owner, exception.Message, form == null ? string.Empty : form.Text);
        }
    }
}
