namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [給与仕訳] のクライアント プロキシを作成します。
    /// </summary>
    public class CPJournalPayFactory
    {
        public static CPJournalPay Create()
        {
            return new CPJournalPay();
        }
    }
}
