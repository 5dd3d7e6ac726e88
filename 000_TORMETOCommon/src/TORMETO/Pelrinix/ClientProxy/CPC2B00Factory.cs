/*
 * Create returns a new CPC2B00 on every call, so no two callers share a proxy instance.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// バーコードラベル発行のクライアントプロキシを作ります。
    /// </summary>
    public static class CPC2B00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC2B00 Create()
        {
            return new CPC2B00();
        }
    }
}
