/*
 * Builds a fresh CPSA100 for each call, so callers never share one proxy instance.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA100Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSA100 Create()
        {
            return new CPSA100();
        }
    }
}
