/*
 * Registers many slips in one request. It forwards the slip list, the exclusive record and both
 * flags unchanged to a new BCJournalProcess inside CPInProcess.Call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// 伝票の一括起票のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPJournalProcess
    {
        /// <summary>伝票をまとめて登録します（isTransactionWhole なら全件か０件）。</summary>
        public virtual BEInputSlipResultList BatchCreateTransactionWhole(string callerId, List<BEInputSlip> inputSlipList, BEExclusiveRecord exclusiveRecord, bool isTransactionWhole, bool changeJournalNumber)
        {
            // This returns BEInputSlipResultList directly, not a generic BusinessEntityResult
            // wrapper.
            return CPInProcess.Call(callerId, () => new BCJournalProcess().BatchCreateTransactionWhole(inputSlipList, exclusiveRecord, isTransactionWhole, changeJournalNumber));
        }
    }
}
