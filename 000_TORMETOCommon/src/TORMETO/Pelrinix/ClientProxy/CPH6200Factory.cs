/*
 * Returns a new CPH6200 on every call; the proxy keeps no state, so any instance serves any
 * caller.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 領収書発行のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH6200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH6200 Create()
        {
            return new CPH6200();
        }
    }
}
