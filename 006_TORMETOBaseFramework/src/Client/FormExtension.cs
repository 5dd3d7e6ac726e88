/*
 * Shared form helpers: a wait-cursor scope that puts the old cursor back even when the action
 * throws, restoring and activating a window, and raising the visible modal dialog a form owns.
 * ActivateModal has no this parameter, so it is called as FormExtension.ActivateModal(form), not
 * as an extension method.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアントのフォームの共通操作です。
    /// </summary>
    public static partial class FormExtension
    {
        /// <summary>処理の間だけ砂時計のカーソルにします。</summary>
        public static void WaitCursorScope(this Form form, Action action)
        {
            Cursor cursor = form.Cursor;
            form.Cursor = Cursors.WaitCursor;
            try
            {
                action();
            }
            finally
            {
                // The action may close and dispose the form, so the saved cursor is put back only
                // while the form still exists.
                if (!form.IsDisposed)
                {
                    form.Cursor = cursor;
                }
            }
        }

        /// <summary>最小化されていれば元に戻し、前面に出します。</summary>
        public static void WakeupAndForeground(this Form form)
        {
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Activate();
            form.BringToFront();
        }

        /// <summary>フォームが開いているモーダルのフォームを前面に出します。</summary>
        public static void ActivateModal(Form form)
        {
            // When several owned forms are both modal and visible, the last one in OwnedForms is
            // raised; when there are none, nothing happens.
            Form modal = form.OwnedForms.LastOrDefault(owned => owned.Modal && owned.Visible);
            if (modal != null)
            {
                modal.WakeupAndForeground();
            }
        }
    }
}
