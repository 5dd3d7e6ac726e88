/*
 * Returns a new CPRAYM on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積書の様式のクライアントプロキシを作ります。
    /// </summary>
    public static class CPRAYMFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPRAYM Create()
        {
            return new CPRAYM();
        }
    }
}
