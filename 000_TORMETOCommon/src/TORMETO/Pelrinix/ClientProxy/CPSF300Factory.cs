/*
 * Returns a new CPSF300 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 振替一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSF300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSF300 Create()
        {
            return new CPSF300();
        }
    }
}
