/*
 * Returns a new CPSA600 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 棚卸調査表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA600Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSA600 Create()
        {
            return new CPSA600();
        }
    }
}
