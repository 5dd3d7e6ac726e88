/*
 * Supplies the base received-invoice controller with the company's registration number and
 * corporate number, read from the cached company record for the calling client.
 */
using System.Threading.Tasks;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.EITool.Client;

namespace TORMETO.Acc.Client.Journal.EI10
{
    /// <summary>
    /// デジタルインボイスの受信（会計）のコントローラーです。会社情報の事業者登録番号と法人番号で受信します。
    /// </summary>
    public class MainController : EITool.Client.ReceivedEInvoice.MainController
    {
        public MainController(ClientProcessInfo clientInfo) : base(clientInfo)
        {
        }

        /// <summary>
        /// 会社情報から事業者登録番号と法人番号を読み込みます。
        /// </summary>
        protected override async Task<EInvoiceBusinessActionResult> GetRelativeEntitiesForProduct()
        {
            // The short delay makes the method truly asynchronous; because of
            // ConfigureAwait(false), the rest may continue on a thread-pool thread.
            await Task.Delay(1).ConfigureAwait(false);
            var compResult = CPCompFactory.Create().GetCache(this.ClientInfo.CallerId);
            // On an error status the lookup result is wrapped and returned, and neither number is
            // set.
            if (compResult.Status == BusinessStatus.Error)
            {
                return new EInvoiceBusinessActionResult(compResult);
            }

            this.RegistrationNumber = compResult.Target.RegistrationNumber;
            this.CorporateNumber = compResult.Target.CorporateMyNumber;
            return new EInvoiceBusinessActionResult();
        }
    }
}
