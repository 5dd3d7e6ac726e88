/*
 * Exceptions thrown by form event handlers on the UI thread come here. A TormetoException is shown
 * in a message box and the launcher keeps running; any other exception is printed to the console
 * and the application exits.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.BaseFramework.Menu
{
    public partial class LauncherHost
    {
        /// <summary>
        /// フォームのイベントが投げた例外（Application.ThreadException）。<see cref="TormetoException"/> は利用者に読ませるメッセージなので
        /// 入力のあるフォームに表示して処理を続けます。ほかの例外は、受ける処理がないときの Mono と同じく、出力して終了します。
        /// </summary>
        private void OnFormEventException(object sender, ThreadExceptionEventArgs e)
        {
            if (e.Exception is TormetoException)
            {
                // The box is owned by the last open form that contains focus, or by the launcher
                // when no form has focus.
                TormetoExceptionBox.Show(Application.OpenForms.Cast<Form>().LastOrDefault(form => form.ContainsFocus) ?? this, e.Exception);
                return;
            }
            Console.WriteLine(e.Exception.ToString());
            Application.Exit();
        }
    }
}
