/*
 * Returns a new CPSMB on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 締日マスター（SMB）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSMBFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSMB Create()
        {
            return new CPSMB();
        }
    }
}
