namespace TORMETO.BaseFramework.Monitor
{
    /// <summary>
    /// 业务框架监控的请求方法的清除模式。
    /// </summary>
    public enum MethodInfoCleanupMode
    {
        /// <summary>
        /// 永远清除元素。
        /// </summary>
        Always,

        /// <summary>
        /// 检查后清除元素。
        /// </summary>
        CheckedOnly,
    }
}
