namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 配賦モード
    /// </summary>
    public enum AllocationMode
    {
        /// <summary>
        /// 通常配賦
        /// </summary>
        [EnumFieldText("通常配賦")]
        Bu = 0,

        /// <summary>
        /// 自由配賦
        /// </summary>
        [EnumFieldText("自由配賦")]
        Free = 1
    }
}
