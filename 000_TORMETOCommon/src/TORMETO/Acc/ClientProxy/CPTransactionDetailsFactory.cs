/*
 * Returns a new CPTransactionDetails on each call; nothing is cached.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引明細] のクライアント プロキシを作成します。
    /// </summary>
    public class CPTransactionDetailsFactory
    {
        public static CPTransactionDetails Create()
        {
            return new CPTransactionDetails();
        }
    }
}
