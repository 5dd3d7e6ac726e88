/*
 * Returns a new CPTrialBalanceList on each call; nothing is cached.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [試算表の行の集計] のクライアント プロキシを作成します。
    /// </summary>
    public class CPTrialBalanceListFactory
    {
        public static CPTrialBalanceList Create()
        {
            return new CPTrialBalanceList();
        }
    }
}
