/*
 * Kind of budget data: MonthBudget is 0 and DetailsMoney is 1, plus aliases of these two and a
 * separate value, 2.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>予算データ区分</summary>
    public enum BudgetDataType {

        /// <summary>月分</summary>
        MonthBudget = 0,

        /// <summary>(全額)</summary>
        DetailsMoney,

        /// <summary>月分（予算額の行。BudgetDataType = 0）</summary>
        Budget = MonthBudget,
        /// <summary>
        /// BudgetByItem, InputData and Itemize are 1; Distribution, Normal and Monthly are 0.
        /// </summary>
        BudgetByItem = DetailsMoney,
        Distribution = MonthBudget,
        InputData = DetailsMoney,
        Normal = MonthBudget,
        Monthly = MonthBudget,
        Itemize = DetailsMoney,
        /// <summary>
        /// BudgetStatistic takes 2, which neither base member uses.
        /// </summary>
        BudgetStatistic = 2,
    }
}
