/*
 * Supplies the base registration-application controller with the company's registration and
 * corporate numbers from the cached company record; unlike the receiving controller, it also takes
 * a parent form.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.EITool.Client;

namespace TORMETO.Acc.Client.Journal.EI20
{
    /// <summary>
    /// デジタルインボイスの利用申請（会計）のコントローラーです。会社情報の事業者登録番号と法人番号で申請します。
    /// </summary>
    public class MainController : EITool.Client.ApplyForEInvoiceRegistration.MainController
    {
        public MainController(ClientProcessInfo clientInfo, Form parent) : base(clientInfo, parent)
        {
        }

        /// <summary>
        /// 会社情報から事業者登録番号と法人番号を読み込みます。
        /// </summary>
        protected override async Task<EInvoiceBusinessActionResult> GetRelativeEntitiesForProduct()
        {
            // The short delay makes the method truly asynchronous; the rest may continue on a
            // thread-pool thread.
            await Task.Delay(1).ConfigureAwait(false);
            var compResult = CPCompFactory.Create().GetCache(this.ClientInfo.CallerId);
            // An error result is passed back as is, and neither product number is set.
            if (compResult.Status == BusinessStatus.Error)
            {
                return new EInvoiceBusinessActionResult(compResult);
            }

            this.ProductRegistrationNumber = compResult.Target.RegistrationNumber;
            this.ProductLegalNumber = compResult.Target.CorporateMyNumber;
            return new EInvoiceBusinessActionResult();
        }
    }
}
