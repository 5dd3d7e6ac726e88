/*
 * Returns a new CPHP200 on every call; the proxy keeps no state, so any instance will do.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// ＡＢＣ分析表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPHP200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPHP200 Create()
        {
            return new CPHP200();
        }
    }
}
