namespace TORMETO.BaseFramework.DbCommand
{
    /// <summary>
    /// 外键的Action类型。
    /// </summary>
    internal enum ForeignKeyActionType
    {
        /// <summary>
        /// 不执行任何操作。
        /// </summary>
        NoAction,

        /// <summary>
        /// 级连操作。
        /// </summary>
        Cascade,
    }
}
