/*
 * Adds to CPJournalNumber the call that advances the journal number counter. It forwards the
 * condition and both numbering modes unchanged to a new BCJournalNumber inside CPInProcess.Call.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPJournalNumber
    {
        /// <summary>次の伝票番号を取り、採番カウンタをその番号まで進めます。</summary>
        public virtual BusinessIntResult ModifyNumber(string callerId, BEJournalNumberModifyCondition condition, JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode)
        {
            return CPInProcess.Call(callerId, () => new BCJournalNumber().ModifyNumber(condition, journalNumberMode, journalNumberAutoMode));
        }
    }
}
