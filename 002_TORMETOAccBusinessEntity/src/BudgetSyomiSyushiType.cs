namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 収支予算区分
    /// </summary>
    public enum BudgetSyomiSyushiType {
        /// <summary>正味</summary>
        Syomi,
        /// <summary>収支</summary>
        Syushi,
        /// <summary>(正味&amp;収支)</summary>
        All
    }
}
