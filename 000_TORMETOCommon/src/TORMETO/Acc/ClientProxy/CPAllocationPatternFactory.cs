/*
 * Hands out a new CPAllocationPattern on each call, and no instance is cached.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦パターン] のクライアント プロキシを作成します。
    /// </summary>
    public class CPAllocationPatternFactory
    {
        public static CPAllocationPattern Create()
        {
            return new CPAllocationPattern();
        }
    }
}
