/*
 * Create returns a new CPH2400 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH2400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH2400 Create()
        {
            return new CPH2400();
        }
    }
}
