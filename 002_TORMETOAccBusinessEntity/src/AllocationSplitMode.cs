namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 配賦モード
    /// </summary>
    public enum AllocationSplitMode
    {
        /// <summary>
        /// 会計区分毎
        /// </summary>
        [EnumFieldText("@会計区分@毎")]
        Mgr = 0,

        /// <summary>
        /// 事業毎
        /// </summary>
        [EnumFieldText("@事業@毎")]
        Bu = 1,
        // N210 の名前（別名・別の版の値）
        MgrBu = Bu, DivideByMgr = Mgr, DivideByBu = Bu, Kaikei = Mgr, Jigyo = Bu, GmainDetail = Bu, IndependentByMgr = Mgr, IndependentByBuAndMgr = Bu,
        /// <summary>分割しない（指定なし）</summary>
        None = 4000,
        /// <summary>優先順位による</summary>
        Priority = 4001,
        // A280 の名前（別名・別の版の値）
        Acc = Mgr, AllocationSourceUnit = Mgr, AllocationDestinationUnit = Bu, BuMode = Bu, MgrMode = Mgr, Destination = Bu, JigyoAndKamokuUnit = Bu, KanAndKamokuUnit = Mgr, Journal = Mgr,
    }
}
