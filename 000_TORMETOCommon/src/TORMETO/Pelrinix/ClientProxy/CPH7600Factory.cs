/*
 * Returns a new CPH7600 on every call; the proxy keeps no state, so instances need not be reused.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上帳のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH7600Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH7600 Create()
        {
            return new CPH7600();
        }
    }
}
