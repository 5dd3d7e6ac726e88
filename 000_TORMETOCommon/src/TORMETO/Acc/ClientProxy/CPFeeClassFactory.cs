namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [手数料区分] のクライアント プロキシを作成します。
    /// </summary>
    public class CPFeeClassFactory
    {
        public static CPFeeClass Create()
        {
            return new CPFeeClass();
        }
    }
}
