/*
 * Adds two prior-year data-area calls to CPJournal. Each builds a new BCJournal inside the lambda
 * and hands that lambda to CPInProcess.Call with the caller id.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPJournal
    {
        /// <summary>前年データ領域の法人情報とマスタを取得します。</summary>
        public virtual BusinessEntityResult<BEPreviousAreaMasters> GetPreviousMasters(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().GetPreviousMasters());
        }

        /// <summary>前年データ領域で、条件に合う次の伝票を取得します。</summary>
        public virtual BusinessEntityResult<BEInputSlip> FindPreviousNeighbor(string callerId, BEInputSlipCondition condition)
        {
            // The condition goes to BCJournal.FindPreviousNeighbor as given, and this proxy does
            // no filtering of its own.
            return CPInProcess.Call(callerId, () => new BCJournal().FindPreviousNeighbor(condition));
        }
    }
}
