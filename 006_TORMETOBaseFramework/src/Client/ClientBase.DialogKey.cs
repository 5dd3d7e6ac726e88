/*
 * Catches a TormetoException thrown during dialog-key handling and shows it in a message box
 * instead of letting it escape.
 */
using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.BaseFramework
{
    public partial class ClientBase
    {
        /// <summary>
        /// Tab などのキーで動いた検証が投げた <see cref="TormetoException"/> は、ランチャーがフォームのイベントの例外にするように
        /// メッセージを出して続けます（Mono はキーの前処理の例外を Application.ThreadException に渡さず、プログラムを終わらせます）。
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            try
            {
                return base.ProcessDialogKey(keyData);
            }
            catch (TormetoException ex)
            {
                TormetoExceptionBox.Show(this, ex);
                // Returning true marks the key as processed, so it is not passed on after the
                // error is shown.
                return true;
            }
        }
    }
}
