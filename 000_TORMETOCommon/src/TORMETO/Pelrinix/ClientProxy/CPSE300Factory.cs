/*
 * Returns a new CPSE300 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仮出荷一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSE300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSE300 Create()
        {
            return new CPSE300();
        }
    }
}
