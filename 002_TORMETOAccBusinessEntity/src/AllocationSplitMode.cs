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
        Bu = 1
    }
}
