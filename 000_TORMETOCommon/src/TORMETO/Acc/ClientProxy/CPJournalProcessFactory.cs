/*
 * Each Create call returns a new CPJournalProcess, and nothing is shared between them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// 伝票の一括起票のクライアント プロキシを作成します。
    /// </summary>
    public class CPJournalProcessFactory
    {
        public static CPJournalProcess Create()
        {
            return new CPJournalProcess();
        }
    }
}
