/*
 * Each Create call returns a new CPJournalErrorMessage, and nothing is cached or shared between
 * them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [伝票エラーメッセージ] のクライアント プロキシを作成します。
    /// </summary>
    public class CPJournalErrorMessageFactory
    {
        public static CPJournalErrorMessage Create()
        {
            return new CPJournalErrorMessage();
        }
    }
}
