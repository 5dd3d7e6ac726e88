namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [予算入力] のクライアント プロキシを作成します。
    /// </summary>
    public class CPBudgetFactory
    {
        public static CPBudget Create()
        {
            return new CPBudget();
        }
    }
}
