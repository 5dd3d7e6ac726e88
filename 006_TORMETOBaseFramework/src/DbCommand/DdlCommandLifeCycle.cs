namespace TORMETO.BaseFramework.DbCommand
{
    /// <summary>
    /// DDL命令的生命周期，即创建还是删除。
    /// </summary>
    internal enum DdlCommandLifeCycle
    {
        /// <summary>
        /// 创建操作。
        /// </summary>
        Create,

        /// <summary>
        /// 删除操作。
        /// </summary>
        Drop,
    }
}
