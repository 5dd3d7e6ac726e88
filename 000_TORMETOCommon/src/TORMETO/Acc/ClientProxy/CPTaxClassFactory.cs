namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [税区分] のクライアント プロキシを作成します。
    /// </summary>
    public class CPTaxClassFactory
    {
        public static CPTaxClass Create()
        {
            return new CPTaxClass();
        }
    }
}
