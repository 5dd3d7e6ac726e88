using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 試算表の種類
    /// </summary>
    public enum TrialBalanceType
    {
        /// <summary>合計残高試算表</summary>
        [EnumFieldText("合計残高試算表")]
        TrialBalance = 0,

        /// <summary>合計残高試算表(月度)</summary>
        [EnumFieldText("合計残高試算表(月度)")]
        TrialBalanceMonthly = 1,

        /// <summary>摘要別</summary>
        [EnumFieldText("摘要別")]
        Rem = 2,

        /// <summary>予算</summary>
        [EnumFieldText("予算")]
        Budget = 3,

        /// <summary>予算月報</summary>
        [EnumFieldText("予算月報")]
        BudgetMonthlyReport = 4,

        /// <summary>予算推移月報</summary>
        [EnumFieldText("予算推移月報")]
        BudgetTrendsMonthlyReport = 5,

        /// <summary>予算対比月報</summary>
        [EnumFieldText("予算対比月報")]
        BudgetComparisonMonthlyReport = 6,

        /// <summary>伺書予算月報</summary>
        [EnumFieldText("伺書予算月報")]
        UkagaiBudgetMonthlyReport = 7,
    }
}
