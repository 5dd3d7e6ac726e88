namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 元データの種類を定義します。
    /// </summary>
    public enum SourceType
    {
        /// <summary>
        /// 配賦元のもとの値
        /// </summary>
        Original,
        /// <summary>
        /// 配賦元の配賦を移動する
        /// </summary>
        UseAllocationBasis,
        /// <summary>
        /// 配賦元の配賦を移動しない
        /// </summary>
        NotUseAllocationBasis
    }
}
