/*
 * Create makes a new CPCashFlowAdjustedJournal on every call, with no caching or sharing between
 * callers.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [キャッシュ・フロー調整仕訳] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCashFlowAdjustedJournalFactory
    {
        public static CPCashFlowAdjustedJournal Create()
        {
            return new CPCashFlowAdjustedJournal();
        }
    }
}
