/*
 * Event-handler-shaped helper that blanks the status bar text, for wiring to fields that show no
 * message.
 */
using System;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>状態バーのメッセージを消します（メッセージを出さない入力欄に入ったとき）。</summary>
        protected void CleasrStatusMessage(object sender, EventArgs e)
        {
            this.StatusMessage = string.Empty;
        }
    }
}
