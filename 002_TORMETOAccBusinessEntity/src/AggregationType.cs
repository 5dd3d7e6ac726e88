namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 集約区分
    /// </summary>
    public enum AggregationType
    {
        /// <summary>
        /// 含める
        /// </summary>
        Include,

        /// <summary>
        /// 含めない
        /// </summary>
        Only,
        Master = Include,
        Kmk = Only,
    }
}
