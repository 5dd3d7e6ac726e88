/*
 * Hands out a new CPAllocationTempKmk on each call, and no instance is cached.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦仮科目] のクライアント プロキシを作成します。
    /// </summary>
    public class CPAllocationTempKmkFactory
    {
        public static CPAllocationTempKmk Create()
        {
            return new CPAllocationTempKmk();
        }
    }
}
