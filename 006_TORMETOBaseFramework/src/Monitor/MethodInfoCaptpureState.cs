namespace TORMETO.BaseFramework.Monitor
{
    /// <summary>
    /// 请求开始方法和结束方法信息收集的状态。
    /// </summary>
    public enum MethodInfoCaptpureState
    {
        /// <summary>
        /// 
        /// </summary>
        Start,
        /// <summary>
        /// 
        /// </summary>
        Stop,
    }
}
