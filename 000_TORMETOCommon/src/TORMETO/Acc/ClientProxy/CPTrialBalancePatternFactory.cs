/*
 * Returns a new CPTrialBalancePattern on each call; nothing is cached.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [試算表パターン] のクライアント プロキシを作成します。
    /// </summary>
    public class CPTrialBalancePatternFactory
    {
        public static CPTrialBalancePattern Create()
        {
            return new CPTrialBalancePattern();
        }
    }
}
