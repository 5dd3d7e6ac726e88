namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 予算残集計区分
    /// </summary>
    public enum BudgetBalanceCalcMode {
        /// <summary>初期値</summary>
        Slip,

        /// <summary>依頼書金額使用</summary>
        Request,
    }
}
