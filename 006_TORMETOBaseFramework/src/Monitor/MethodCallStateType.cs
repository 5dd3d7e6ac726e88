namespace TORMETO.BaseFramework.Monitor
{
    /// <summary>
    /// 
    /// </summary>
    internal enum MethodCallStateType
    {
        /// <summary>
        /// 方法调用开始。
        /// </summary>
        Started,
        /// <summary>
        /// 方法调用结束。
        /// </summary>
        Ended,
    }
}
