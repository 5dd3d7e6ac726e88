/*
 * Returns a new CPRAYH on every call; the proxy keeps no state, so any instance will do.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 注文書の様式のクライアントプロキシを作ります。
    /// </summary>
    public static class CPRAYHFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPRAYH Create()
        {
            return new CPRAYH();
        }
    }
}
