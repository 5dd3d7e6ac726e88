/*
 * Each Create call returns a new CPJournalNumber, and nothing is cached or shared between them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [伝票番号の採番カウンタ] のクライアント プロキシを作成します。
    /// </summary>
    public class CPJournalNumberFactory
    {
        public static CPJournalNumber Create()
        {
            return new CPJournalNumber();
        }
    }
}
