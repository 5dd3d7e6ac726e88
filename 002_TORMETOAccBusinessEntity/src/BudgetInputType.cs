namespace TORMETO.Acc.BusinessEntity {
    /// <summary>予算入力単位</summary>
    public enum BudgetInputType {
        /// <summary>年合計入力</summary>
        YearInput = 0,
        /// <summary>月分入力</summary>
        MonthInpu = 1
    }
}
