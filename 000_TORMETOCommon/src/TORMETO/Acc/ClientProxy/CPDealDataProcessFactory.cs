/*
 * Create returns a new CPDealDataProcess on each call, and nothing is cached here.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// CPDealDataProcess のクライアント プロキシを作成します。
    /// </summary>
    public class CPDealDataProcessFactory
    {
        public static CPDealDataProcess Create()
        {
            return new CPDealDataProcess();
        }
    }
}
