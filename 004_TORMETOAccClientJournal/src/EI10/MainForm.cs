/*
 * Received-invoice main form that installs its own controller and then registers itself with that
 * controller.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.EI10
{
    /// <summary>
    /// デジタルインボイスの受信（会計）のメインフォームです。
    /// </summary>
    public class MainForm : EITool.Client.ReceivedEInvoice.MainForm
    {
        public MainForm(ClientProcessInfo clientInfo) : base(clientInfo)
        {
            this.Controller = new MainController(clientInfo);
            this.Controller.SetMainForm(this);
        }
    }
}
