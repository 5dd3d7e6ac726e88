namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦基準] のクライアント プロキシを作成します。
    /// </summary>
    public class CPAllocationBasisFactory
    {
        public static CPAllocationBasis Create()
        {
            return new CPAllocationBasis();
        }
    }
}
