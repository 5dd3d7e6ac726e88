/*
 * Holds the Id of a received invoice as evidence. HasEvidence treats Id 0 as no invoice, so the
 * dialog shows its no-evidence message instead of looking up that Id.
 */
namespace TORMETO.Acc.UIParts.Dialogs.AccEvidencePreviewDialog
{
    /// <summary>
    /// 受信したデジタルインボイス（受信デジタルインボイスデータ ID）の証憑です。
    /// </summary>
    public class EInvoiceEvidence : EvidenceBase
    {
        /// <summary>作成します。</summary>
        /// <param name="receivedEInvoiceId">受信デジタルインボイスデータ ID</param>
        public EInvoiceEvidence(int receivedEInvoiceId)
        {
            this.ReceivedEInvoiceId = receivedEInvoiceId;
        }

        /// <summary>受信デジタルインボイスデータ ID</summary>
        public int ReceivedEInvoiceId { get; private set; }

        public override string KindName
        {
            get { return "デジタルインボイス"; }
        }

        public override bool HasEvidence
        {
            get { return this.ReceivedEInvoiceId != 0; }
        }
    }
}
