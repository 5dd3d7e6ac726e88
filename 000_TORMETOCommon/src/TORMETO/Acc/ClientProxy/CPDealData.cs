/*
 * Forwards deal-data searches and state updates to a new BCDealData for each call through
 * CPInProcess.Call, which scopes the callerId context to that one call. The proxy keeps no state
 * of its own. Lists and conditions reach the component unchanged.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引データ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPDealData
    {
        /// <summary>条件に合う取引データを返します。</summary>
        public virtual BusinessEntityResult<List<BEDealData>> Find(string callerId, BEDealDataCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCDealData().Find(condition));
        }

        /// <summary>取引データと重複するほかの取引データを返します。</summary>
        public virtual BusinessEntityResult<List<BEDealData>> GetDuplicateData(string callerId, BEDealData dealData, BEDealDataCondition condition)
        {
            // Both the deal to compare and the search condition are passed on. Which fields make
            // two deals duplicates is decided by the component.
            return CPInProcess.Call(callerId, () => new BCDealData().GetDuplicateData(dealData, condition));
        }

        /// <summary>取引データの転送状態を更新します。</summary>
        public virtual BusinessEntityResult<List<BEDealData>> UpdateState(string callerId, List<BEDealData> dealDataList)
        {
            // The whole list goes to the component in a single call. The returned list is whatever
            // the component produced, not the list passed in.
            return CPInProcess.Call(callerId, () => new BCDealData().UpdateState(dealDataList));
        }

        /// <summary>同様の明細の候補の取引データを返します。</summary>
        public virtual BusinessEntityResult<List<BEDealData>> GetCandidate(string callerId, BEDealData dealData, BuManageMode buManageMode, bool useBelongingBase)
        {
            // The management mode and the belonging-base flag are forwarded untouched, so the
            // proxy adds no default for either.
            return CPInProcess.Call(callerId, () => new BCDealData().GetCandidate(dealData, buManageMode, useBelongingBase));
        }
    }
}
