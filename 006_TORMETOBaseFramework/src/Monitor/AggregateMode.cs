namespace TORMETO.BaseFramework.Monitor
{
    /// <summary>
    /// 监控信息数据集合的模式。
    /// </summary>
    public enum AggregateMode
    {
        /// <summary>
        /// 匹配所有方法。
        /// </summary>
        All,
        /// <summary>
        /// 根业务方法匹配。
        /// </summary>
        RootBCOnly,
        /// <summary>
        /// 特定业务方法。
        /// </summary>
        ParticularMethod,
    }
}
