/*
 * Each Create call returns a new CPJournalAllocation, and nothing is cached or shared between
 * them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [仕訳配賦] のクライアント プロキシを作成します。
    /// </summary>
    public class CPJournalAllocationFactory
    {
        public static CPJournalAllocation Create()
        {
            return new CPJournalAllocation();
        }
    }
}
