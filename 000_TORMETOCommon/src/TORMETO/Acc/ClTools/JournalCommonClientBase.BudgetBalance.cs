/*
 * The base returns null, so callers must test BudgetView. A screen that shows budget balances
 * overrides it.
 */
namespace TORMETO.Acc.ClTools
{
    public abstract partial class JournalCommonClientBase
    {
        /// <summary>予算残表示（予算残を出す画面が自分の表示を返します。出さない画面には無い）</summary>
        public virtual BudgetBalanceView BudgetView
        {
            get { return null; }
        }
    }
}
