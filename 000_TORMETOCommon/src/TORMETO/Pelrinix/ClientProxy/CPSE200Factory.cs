/*
 * Returns a new CPSE200 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仮出荷受払帳のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSE200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSE200 Create()
        {
            return new CPSE200();
        }
    }
}
