namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [仕訳] のクライアント プロキシを作成します。
    /// </summary>
    public class CPJournalFactory
    {
        public static CPJournal Create()
        {
            return new CPJournal();
        }
    }
}
