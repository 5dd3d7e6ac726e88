/*
 * Returns a new balance-report proxy on every call; nothing is shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 残高表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPBalanceFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPBalance Create()
        {
            return new CPBalance();
        }
    }
}
