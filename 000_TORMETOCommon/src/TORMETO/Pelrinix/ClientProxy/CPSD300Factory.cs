/*
 * Returns a new CPSD300 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 預り品一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSD300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSD300 Create()
        {
            return new CPSD300();
        }
    }
}
