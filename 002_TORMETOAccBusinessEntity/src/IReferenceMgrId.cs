namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ReferenceMgrIdインターフェース
    /// </summary>
    public interface IReferenceMgrId
    {
        /// <summary>
        /// 参照架空管理Id [ NotNull ]
        /// </summary>
        int MgrId { get; }
    }
}
