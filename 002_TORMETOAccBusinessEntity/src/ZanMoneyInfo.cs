namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 滞留チェック結果内部クラス
    /// </summary>
    class ZanMoneyInfo
    {
        /// <summary>
        /// 前残高合計
        /// </summary>
        public decimal ZenZan { get; set; }

        /// <summary>
        /// 借方金額
        /// </summary>
        public decimal DrMoney { get; set; }

        /// <summary>
        /// 貸方金額
        /// </summary>
        public decimal CrMoney { get; set; }

        /// <summary>
        /// 残高
        /// </summary>
        public decimal Zan { get; set; }

    }
}
