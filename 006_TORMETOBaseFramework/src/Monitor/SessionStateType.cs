namespace TORMETO.BaseFramework.Monitor
{
    /// <summary>
    /// Session跟踪状态类型。
    /// </summary>
    internal enum SessionStateType
    {
        /// <summary>
        /// Session的打开。
        /// </summary>
        SessionOpened,

        /// <summary>
        /// Session的关闭。
        /// </summary>
        SessionClosed,

        /// <summary>
        /// 事务的开始。
        /// </summary>
        TransactionBegan,

        /// <summary>
        /// 事务的提交。
        /// </summary>
        TransactionCommitted,

        /// <summary>
        /// 事务的回退。
        /// </summary>
        TransactionRollbacked,
    }
}
