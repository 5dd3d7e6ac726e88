/*
 * Forwards trial-balance row totalling to a new BCTrialBalanceList under CPInProcess.Call. The
 * header id, condition, row entries and page entries are passed through in the same order.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [試算表の行の集計] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPTrialBalanceList
    {
        /// <summary>行ごとに、会計区分・事業の列の実績の金額を求めます。</summary>
        public virtual BusinessEntityResult<List<BETrialBalanceList>> CalculateRowListOutput(string callerId, int trialBalanceHeaderId, BEAccCondition condition,
            List<KmkCalculationRowEntry> rows, List<MgrBuPageEntry> pageEntries)
        {
            return CPInProcess.Call(callerId, () => new BCTrialBalanceList().CalculateRowListOutput(trialBalanceHeaderId, condition, rows, pageEntries));
        }
    }
}
