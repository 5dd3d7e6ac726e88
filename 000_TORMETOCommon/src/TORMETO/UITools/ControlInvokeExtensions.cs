/*
 * Runs an action on a control's UI thread and blocks until it finishes, or runs it inline when no
 * marshalling is needed.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// 別スレッドから画面の処理をするための拡張メソッド
    /// </summary>
    public static class ControlInvokeExtensions
    {
        /// <summary>コントロールのスレッドで action を実行して終わるまで待つ（同じスレッドならそのまま実行する）</summary>
        public static void InvokeHelper(this Control control, Action action)
        {
            // A null control, or a window that is not a Control, runs the action directly on the
            // calling thread.
            if (control != null && control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>ウィンドウのスレッドで action を実行する（ウィンドウがコントロールでなければそのまま実行する）</summary>
        public static void InvokeHelper(this IWin32Window window, Action action)
        {
            InvokeHelper(window as Control, action);
        }
    }
}
