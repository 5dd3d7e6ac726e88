/*
 * Returns a new CPSMS on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 商品マスター（SMS）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSMSFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSMS Create()
        {
            return new CPSMS();
        }
    }
}
