namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 自動配賦コンディションのタブページ番号を定義します。
    /// </summary>
    public enum AllocationConditionTabPageName
    {
        /// <summary>
        /// 配賦条件
        /// </summary>
        AllocationCondition = 0,
        /// <summary>
        /// 配賦元集計
        /// </summary>
        AllocationSourseCalc = 1,
        /// <summary>
        /// 配賦対象検索
        /// </summary>
        Search = 2,
    }
}
