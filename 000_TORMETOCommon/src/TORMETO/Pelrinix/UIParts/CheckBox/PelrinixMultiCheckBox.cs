/*
 * Adds a required-selection check to the shared multi-check box, which a screen can call while
 * validating its conditions.
 */
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.CheckBox
{
    /// <summary>
    /// 帳票の条件の複数選択のチェックボックスです。１つも選ばれていないことを確かめられます。
    /// </summary>
    public class PelrinixMultiCheckBox : TormetoMultiCheckBox
    {
        /// <summary>
        /// 項目が１つ以上選ばれているかを確かめます。選ばれていなければ、showMessage なら message を出して入力欄に移ります。
        /// </summary>
        /// <param name="showMessage">選ばれていないときにメッセージを出すなら true</param>
        /// <param name="message">出すメッセージ</param>
        /// <returns>１つ以上選ばれていれば true</returns>
        public bool ErrCheckItem(bool showMessage, string message)
        {
            if (this.SelectedIndices.Length > 0)
            {
                return true;
            }
            if (showMessage)
            {
                // The message box is owned by the containing form and titled with ProgramName;
                // focus then returns to this box so the user can pick an item.
                TormetoMessageBox.ShowExclamation(this.FindForm(), message, this.ProgramName);
                this.Focus();
            }
            // Returns false whether or not a message was shown, so a silent check with showMessage
            // false still reports the missing selection.
            return false;
        }
    }
}
