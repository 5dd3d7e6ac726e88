namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [法人口座] のクライアント プロキシを作成します。
    /// </summary>
    public class CPXBankAccountFactory
    {
        public static CPXBankAccount Create()
        {
            return new CPXBankAccount();
        }
    }
}
