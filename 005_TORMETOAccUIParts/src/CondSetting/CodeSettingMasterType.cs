namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// コードセッティングの対象マスタ種別
    /// </summary>
    public enum CodeSettingMasterType
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,

        /// <summary>
        /// 勘定科目
        /// </summary>
        Kmk = 1,

        /// <summary>
        /// 補助科目
        /// </summary>
        Hojo = 2,

        /// <summary>
        /// 部門
        /// </summary>
        Bu = 3,

        /// <summary>
        /// 課税区分
        /// </summary>
        Tax = 4,

        /// <summary>
        /// 取引先
        /// </summary>
        BankAccount = 5,

        /// <summary>
        /// 外貨通貨
        /// </summary>
        ForeignCurrency = 6,

        /// <summary>
        /// キャッシュフロー区分
        /// </summary>
        CashFlowItem = 7,

        /// <summary>
        /// 財務活動区分
        /// </summary>
        FinancingItem = 8
    }
}
