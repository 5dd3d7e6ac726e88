/*
 * Returns a new CPS7600 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入帳・購買帳のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS7600Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS7600 Create()
        {
            return new CPS7600();
        }
    }
}
