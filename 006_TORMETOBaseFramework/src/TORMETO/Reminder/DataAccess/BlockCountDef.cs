namespace TORMETO.Reminder.DataAccess
{
    /// <summary>
    /// 指定V8 TORMETO DataAccess实现是的数据个数。
    /// DataAccess制作时的参考依据。
    /// </summary>
    internal static class BlockCountDef
    {
        /// <summary>
        /// 批量插入块数量最大值。
        /// default 10
        /// </summary>
        public const int BatchInsertBlockMaxCount = 10;
    }
}
