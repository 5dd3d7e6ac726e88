/*
 * Create returns a new CPEMST on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 担当者マスター（EMST）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPEMSTFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPEMST Create()
        {
            return new CPEMST();
        }
    }
}
