/*
 * Returns a new CPTAX on every call; no instance is cached or shared.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 税率マスターのクライアントプロキシを作ります。
    /// </summary>
    public static class CPTAXFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPTAX Create()
        {
            return new CPTAX();
        }
    }
}
