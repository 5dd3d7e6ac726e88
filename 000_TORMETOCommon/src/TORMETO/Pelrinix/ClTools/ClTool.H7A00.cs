/*
 * Rethrows a worker exception wrapped in TormetoException so that the form's own error handling
 * sees it.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>
        /// 処理中に起きた例外を画面のスレッドで起こし直します（画面のエラー処理に渡ります）。画面の別のスレッドからなら画面のスレッドに送ります。
        /// </summary>
        /// <param name="exception">例外</param>
        /// <param name="owner">画面</param>
        public static void ThrowException(Exception exception, Form owner)
        {
            // BeginInvoke needs a created handle. Without one, or when already on the UI thread,
            // the exception is thrown right here.
            if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
            {
                // The UI thread throws later. The calling thread returns normally and does not
                // stop.
                owner.BeginInvoke((Action)(() => { throw new TormetoException(exception.Message, exception); }));
                return;
            }
            throw new TormetoException(exception.Message, exception);
        }
    }
}
