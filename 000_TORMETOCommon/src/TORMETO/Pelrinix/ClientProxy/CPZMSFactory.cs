/*
 * Returns a new CPZMS on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫マスター（ZMS）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPZMSFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPZMS Create()
        {
            return new CPZMS();
        }
    }
}
