/*
 * Forwards a budget-balance calculation to a new BCBudgetBalance inside the same process, with
 * CPInProcess.Call setting the caller's context before the call and releasing it afterwards.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [予算残] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPBudgetBalance
    {
        /// <summary>伝票の選択行の予算残を集計します。</summary>
        public virtual BusinessEntityResult<BEBudgetBalance> Calculate(string callerId, BEBudgetBalanceCondition condition)
        {
            // The condition goes to the component unchanged, and any exception the component
            // throws reaches the caller.
            return CPInProcess.Call(callerId, () => new BCBudgetBalance().Calculate(condition));
        }
    }
}
