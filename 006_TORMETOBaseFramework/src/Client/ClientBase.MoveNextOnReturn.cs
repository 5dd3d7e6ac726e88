/*
 * Turns a plain Enter into a move to the next control. SetupMoveNextOnReturn hooks the form's
 * KeyDown once, and later calls only replace the excluded control.
 */
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    public partial class ClientBase
    {
        private Control m_MoveNextExcluded;

        /// <summary>
        /// Enter キーで次のコントロールへ移るようにします。<paramref name="excluded"/>（ツールバーなど）とボタン、複数行の入力欄では移りません。
        /// </summary>
        protected void SetupMoveNextOnReturn(Control excluded)
        {
            if (m_MoveNextExcluded == null)
            {
                this.KeyPreview = true;
                this.KeyDown += this.MoveNextOnReturn;
            }
            // A null argument stores the form itself, which the handler reads as no exclusion.
            // Storing a non-null value also keeps the handler from being attached twice.
            m_MoveNextExcluded = excluded ?? this;
        }

        private void MoveNextOnReturn(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || e.Modifiers != Keys.None)
            {
                return;
            }
            Control active = this.ActiveControl;
            while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null)
            {
                active = ((ContainerControl)active).ActiveControl;
            }
            if (active == null || active is IButtonControl || (active is TextBoxBase && ((TextBoxBase)active).Multiline)
                || (m_MoveNextExcluded != this && m_MoveNextExcluded.Contains(active)))
            {
                return;
            }
            // Moves forward among tab stops, into nested containers, wrapping from the last
            // control to the first. SuppressKeyPress then stops the Enter from reaching the
            // control.
            this.SelectNextControl(active, true, true, true, true);
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }
}
