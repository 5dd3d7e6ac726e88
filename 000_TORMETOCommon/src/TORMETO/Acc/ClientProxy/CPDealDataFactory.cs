namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// CPDealData のクライアント プロキシを作成します。
    /// </summary>
    public class CPDealDataFactory
    {
        public static CPDealData Create()
        {
            return new CPDealData();
        }
    }
}
