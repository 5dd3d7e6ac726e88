/*
 * Returns a new CPSysInfo on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// システム管理情報のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSysInfoFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSysInfo Create()
        {
            return new CPSysInfo();
        }
    }
}
