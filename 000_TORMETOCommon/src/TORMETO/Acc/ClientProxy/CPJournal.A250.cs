/*
 * Adds cash book lookups to CPJournal. FindIdList returns slip IDs, row counts and amounts for a
 * condition. Find_Tyobo loads the slips for a given ID list, account and sub-account. Both run a
 * new BCJournal inside CPInProcess.Call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPJournal
    {
        /// <summary>出納帳の条件に合う伝票の ID と行数、前残高、発生額を取得します。</summary>
        public virtual BusinessEntityResult<BIJournalIdListResult> FindIdList(string callerId, BEInputSlipCondition condition, MgrBuCondition mgrBu)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().FindIdList(condition, mgrBu));
        }

        /// <summary>出納帳の伝票を ID の順に取得します。</summary>
        public virtual BusinessEntityResult<List<BEInputSlip>> Find_Tyobo(string callerId, List<int> headerIdList, int kmkId, int hojoId, MgrBuCondition mgrBu)
        {
            // The ID list, kmkId, hojoId and the manager and department condition all go to the
            // component unchanged.
            return CPInProcess.Call(callerId, () => new BCJournal().Find_Tyobo(headerIdList, kmkId, hojoId, mgrBu));
        }
    }
}
