namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// レイヤー
    /// </summary>
    public interface ILayer
    {
        /// <summary>
        /// レイヤー
        /// </summary>
        int Layer { get; }
    }
}
