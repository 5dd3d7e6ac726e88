namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 財務諸表作成指示書種別
    /// </summary>
    public enum BudgetCopyToFinancialStatementsType {
        /// <summary>
        /// 当初予算の正味財産を「B(N)V」に出力
        /// </summary>
        FirstBudgetCopyToBNV = 0,

        /// <summary>
        /// 当初予算の正味財産を「I」に出力
        /// </summary>
        FirstBudgetCopyToIE = 1,

        /// <summary>
        /// 次年度予算の正味財産を「IB」に出力
        /// </summary>
        NextBudgetCopyToIB = 2,

        /// <summary>
        /// 次年度予算の正味財産を「I」に出力
        /// </summary>
        NextBudgetCopyToIBI = 3,

        /// <summary>
        /// 当初予算の収支差額を「F」に出力
        /// </summary>
        FirstBudgetCopyToFIE = 4,

        /// <summary>
        /// 次年度予算の収支差額を「FB」に出力
        /// </summary>
        NextBudgetCopyToFIB = 5,
        TaishakuBudget = FirstBudgetCopyToBNV,
        TaishakuActual = FirstBudgetCopyToIE,
        KariireBudget = NextBudgetCopyToIB,
        KariireActual = NextBudgetCopyToIBI,
        SeizouBudget = FirstBudgetCopyToFIE,
        SeizouActual = NextBudgetCopyToFIB,
    }

}
