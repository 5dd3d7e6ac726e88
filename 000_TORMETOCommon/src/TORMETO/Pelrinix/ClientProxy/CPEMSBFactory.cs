/*
 * Create returns a new CPEMSB on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 部門マスター（EMSB）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPEMSBFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPEMSB Create()
        {
            return new CPEMSB();
        }
    }
}
