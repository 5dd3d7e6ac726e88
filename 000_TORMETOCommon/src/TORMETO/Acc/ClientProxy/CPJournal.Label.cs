/*
 * Adds in-place edits of registered slips to CPJournal: label changes, and internal-transaction
 * changes for one row or all rows. Each edit is sent to a new BCJournal inside CPInProcess.Call.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPJournal
    {
        /// <summary>登録済みの伝票の行のフセンを書き換えます。</summary>
        public virtual BusinessEntityResult<BEJournalLabel> ModifyLabel(string callerId, BEJournalLabel label, BEXComp xComp)
        {
            // xComp goes to the component alongside the label, and the proxy does not read it.
            return CPInProcess.Call(callerId, () => new BCJournal().ModifyLabel(label, xComp));
        }

        /// <summary>登録済みの伝票の行の内部取引区分を書き換えます。</summary>
        public virtual BusinessEntityResult<BEJournalInTran> ModifyInTran(string callerId, BEJournalInTran inTran)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().ModifyInTran(inTran));
        }

        /// <summary>登録済みの伝票のすべての行の内部取引区分を書き換えます。</summary>
        public virtual BusinessEntityResult<BEJournalInTran> BatchModifyInTran(string callerId, BEJournalInTran inTran)
        {
            // Takes the same BEJournalInTran as ModifyInTran; only the component method that is
            // called differs.
            return CPInProcess.Call(callerId, () => new BCJournal().BatchModifyInTran(inTran));
        }
    }
}
