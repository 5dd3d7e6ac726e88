namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 収支予算自動反映区分
    /// </summary>
    /// <remarks>
    /// 収支部分に設定ある場合は、正味財産部分の再厚する場合も種類を区別する必要がある。
    /// </remarks>
    public enum BudgetAutoRefectType {
        /// <summary>正味部分から自動反映する</summary>
        SyomiToSyushi = 0,
        /// <summary>収支部分から自動反映する</summary>
        SyushiToSyomi = 1,
        // N910 の名前（別名・別の版の値）
        Syomi = SyomiToSyushi,
        NvToIe = 2,
        IeToNv = 3,
    }

}
