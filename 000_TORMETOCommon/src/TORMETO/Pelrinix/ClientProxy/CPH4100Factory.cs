/*
 * Create returns a new CPH4100 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上伝票（H4100）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4100Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4100 Create()
        {
            return new CPH4100();
        }
    }
}
