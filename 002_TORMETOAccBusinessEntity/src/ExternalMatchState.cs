namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部照合状態
    /// </summary>
    public enum ExternalMatchState
    {
        /// <summary>
        /// 一致
        /// </summary>
        Match = 0,
        /// <summary>
        /// 不一致
        /// </summary>
        NotMatch = 1,
        /// <summary>
        /// 外部側が不存在
        /// </summary>
        NotExistExternal = 2,
        /// <summary>
        /// 内部側が不存在
        /// </summary>
        NotExistDB = 3,
    }
}
