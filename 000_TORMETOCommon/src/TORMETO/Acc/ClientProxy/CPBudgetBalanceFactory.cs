namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [予算残] のクライアント プロキシを作成します。
    /// </summary>
    public class CPBudgetBalanceFactory
    {
        public static CPBudgetBalance Create()
        {
            return new CPBudgetBalance();
        }
    }
}
