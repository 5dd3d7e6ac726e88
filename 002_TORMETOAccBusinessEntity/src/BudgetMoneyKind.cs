namespace TORMETO.Acc.BusinessEntity {
    /// <summary>予算金額区分</summary>
    public enum BudgetMoneyKind {

        /// <summary>月合計額</summary>
        SumBudget = 0,

        /// <summary>月予算額</summary>
        Budget

    }

}
