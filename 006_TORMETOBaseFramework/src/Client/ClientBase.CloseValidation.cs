/*
 * WndProc sets a flag for the duration of a WM_CLOSE on a modeless form. ValidateChildren consumes
 * that flag and walks the focus chain instead of validating every control.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    public partial class ClientBase
    {
        /// <summary>モードレスのフォームを閉じる（WM_CLOSE）処理が、閉じる前の検証をまだしていないか</summary>
        private bool m_CloseValidationPending;

        /// <summary>
        /// 閉じる（WM_CLOSE）ときは、Windows Forms のモードレスのフォームと同じく、フォーカスのあるコントロールとその親だけを検証します
        /// （Mono はそこで ValidateChildren を呼び、フォームのすべてのコントロールを検証します）。
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            // Recomputed for every message, so only a WM_CLOSE on a modeless form sets it; the
            // finally block clears it even if handling throws.
            m_CloseValidationPending = m.Msg == WM_CLOSE && !Modal;
            try
            {
                base.WndProc(ref m);
            }
            finally
            {
                m_CloseValidationPending = false;
            }
        }

        public override bool ValidateChildren()
        {
            if (!m_CloseValidationPending)
            {
                return base.ValidateChildren();
            }
            // Cleared first, so any ValidateChildren call made during this validation takes the
            // normal base path.
            m_CloseValidationPending = false;
            Control control = this.ActiveControl;
            // Descends through nested container controls to the innermost focused control, where
            // validation starts.
            while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
            {
                control = ((ContainerControl)control).ActiveControl;
            }
            // Validating・Validated は、フォーカスが移るときの検証と同じく Mono の Control の FireValidating・FireValidated で起こす
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Goes up through the parents and stops before the form itself. Controls with
            // CausesValidation false are skipped. The first cancelled Validating returns false
            // before its own Validated is raised and before any outer control is checked.
            for (; control != null && control != this; control = control.Parent)
            {
                if (!control.CausesValidation)
                {
                    continue;
                }
                CancelEventArgs e = new CancelEventArgs();
                ((Action<CancelEventArgs>)Delegate.CreateDelegate(typeof(Action<CancelEventArgs>), control, typeof(Control).GetMethod("FireValidating", flags)))(e);
                if (e.Cancel)
                {
                    return false;
                }
                ((Action)Delegate.CreateDelegate(typeof(Action), control, typeof(Control).GetMethod("FireValidated", flags)))();
            }
            return true;
        }
    }
}
