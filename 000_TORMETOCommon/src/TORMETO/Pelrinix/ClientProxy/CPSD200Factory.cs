/*
 * Returns a new CPSD200 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 預り品受払帳のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSD200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSD200 Create()
        {
            return new CPSD200();
        }
    }
}
