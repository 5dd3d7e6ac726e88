namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 操作区分
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 登録
        /// </summary>
        Create = 0,
        /// <summary>
        /// 修正
        /// </summary>
        Modify = 1,
        /// <summary>
        /// 削除
        /// </summary>
        Erase = 2
    }
}
