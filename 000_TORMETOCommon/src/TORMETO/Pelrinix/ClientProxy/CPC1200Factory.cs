/*
 * Returns a new company-name proxy on every call; nothing is shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 社名登録のクライアントプロキシを作ります。
    /// </summary>
    public static class CPC1200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC1200 Create()
        {
            return new CPC1200();
        }
    }
}
