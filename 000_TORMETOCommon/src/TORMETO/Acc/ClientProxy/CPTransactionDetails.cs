/*
 * Proxy for transaction details. Find pulls details through a caller-supplied
 * IExternalApiAccessor, and CreateSlip posts slips from received journals. Each call uses a new
 * BCTransactionDetails under CPInProcess.Call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引明細] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPTransactionDetails
    {
        /// <summary>条件の口座の取引明細を、外部 API のアクセサーで受け取ります。</summary>
        public virtual BusinessEntityResult<BETransactionDetails> Find(string callerId, IExternalApiAccessor accessor, BETransactionDetailsCondition condition)
        {
            // The accessor goes to the component unchanged, so the caller decides which external
            // connection serves the request.
            return CPInProcess.Call(callerId, () => new BCTransactionDetails().Find(accessor, condition));
        }

        /// <summary>受入仕訳から伝票を起票します。</summary>
        public virtual ReceivedJournalCreateSlipResult CreateSlip(string callerId, IEnumerable<BEReceivedJournal> receivedJournals)
        {
            // CreateSlip returns its own ReceivedJournalCreateSlipResult rather than a
            // BusinessEntityResult.
            return CPInProcess.Call(callerId, () => new BCTransactionDetails().CreateSlip(receivedJournals));
        }
    }
}
