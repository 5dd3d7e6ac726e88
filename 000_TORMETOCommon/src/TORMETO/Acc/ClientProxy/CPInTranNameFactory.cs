namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [内部取引名称] のクライアント プロキシを作成します。
    /// </summary>
    public class CPInTranNameFactory
    {
        public static CPInTranName Create()
        {
            return new CPInTranName();
        }
    }
}
