/*
 * Returns a new CPHP400 on every call; the proxy keeps no state, so instances need not be shared.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// ＡＢＣランキング表（得意先別・商品別）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPHP400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPHP400 Create()
        {
            return new CPHP400();
        }
    }
}
