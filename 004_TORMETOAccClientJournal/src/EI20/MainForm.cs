/*
 * Registration-application main form that swaps in its own controller, passing itself as that
 * controller's parent form.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.EI20
{
    /// <summary>
    /// デジタルインボイスの利用申請（会計）のメインフォームです。
    /// </summary>
    public class MainForm : EITool.Client.ApplyForEInvoiceRegistration.MainForm
    {
        public MainForm(ClientProcessInfo clientInfo) : base(clientInfo)
        {
            this.Controller = new MainController(clientInfo, this);
        }
    }
}
