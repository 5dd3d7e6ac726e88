/*
 * Create returns a new CPH4600 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 送り状発行のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4600Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4600 Create()
        {
            return new CPH4600();
        }
    }
}
