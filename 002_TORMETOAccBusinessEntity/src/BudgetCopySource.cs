/*
 * Selects the budget to copy from: FistCopy is 0 and FinalCopy is 1, with First as an alias of 0.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>複写元予算種別</summary>
    /// <remarks>
    /// 平成１７年３月９日、EmCodeD.FIRST_BUDGET、EmCodeD.FINAL_BUDGET の使用を撤廃
    /// </remarks>
    public enum BudgetCopySource
    {
        /// <summary>当初予算</summary>
        [EnumFieldText("当初予算")]
        FistCopy = 0,

        /// <summary>最終予算</summary>
        [EnumFieldText("最終予算")]
        FinalCopy = 1,
        // N910 の名前（別名・別の版の値）
        First = FistCopy,
        /// <summary>
        /// Final is 2 rather than FinalCopy's 1, so these two final-named members differ.
        /// </summary>
        Final = 2,
    }
}
