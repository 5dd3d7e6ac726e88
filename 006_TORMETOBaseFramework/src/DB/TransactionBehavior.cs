namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 数据库事务的行为。
    /// </summary>
    internal enum TransactionBehavior
    {
        /// <summary>
        /// 不进行事务管理。
        /// </summary>
        None,

        /// <summary>
        /// 开始事务。
        /// </summary>
        Begin,
    }
}
