/*
 * Returns a new CPSA700 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 棚卸表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA700Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSA700 Create()
        {
            return new CPSA700();
        }
    }
}
