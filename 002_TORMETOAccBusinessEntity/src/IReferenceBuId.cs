namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ReferenceBuIdインターフェース
    /// </summary>
    public interface IReferenceBuId
    {
        /// <summary>
        /// 参照架空部門Id [ NotNull ]
        /// </summary>
        int BuId { get; set; }
    }
}
