/*
 * Create returns a new CPEMS on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 区分マスター（EMS）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPEMSFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPEMS Create()
        {
            return new CPEMS();
        }
    }
}
