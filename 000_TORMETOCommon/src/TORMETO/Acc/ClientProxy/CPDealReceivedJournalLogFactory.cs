/*
 * Create returns a fresh CPDealReceivedJournalLog on each call, so callers never share an instance
 * through it.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// CPDealReceivedJournalLog のクライアント プロキシを作成します。
    /// </summary>
    public class CPDealReceivedJournalLogFactory
    {
        public static CPDealReceivedJournalLog Create()
        {
            return new CPDealReceivedJournalLog();
        }
    }
}
