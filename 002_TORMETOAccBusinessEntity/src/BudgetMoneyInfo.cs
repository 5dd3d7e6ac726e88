namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算チェック結果内部クラス
    /// </summary>
    class BudgetMoneyInfo
    {
        /// <summary>
        /// 当初予算
        /// </summary>
        public decimal Budget { get; set; }

        /// <summary>
        /// 補正後予算
        /// </summary>
        public decimal Revision { get; set; }

        /// <summary>
        /// 振替後予算
        /// </summary>
        public decimal Divert { get; set; }

    }
}
