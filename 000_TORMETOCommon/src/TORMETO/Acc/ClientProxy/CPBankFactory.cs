namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [銀行] のクライアント プロキシを作成します。
    /// </summary>
    public class CPBankFactory
    {
        public static CPBank Create()
        {
            return new CPBank();
        }
    }
}
