/*
 * Create returns a new CPH2500 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH2500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH2500 Create()
        {
            return new CPH2500();
        }
    }
}
