/*
 * Create returns a new CPH4C00 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上順位表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4C00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4C00 Create()
        {
            return new CPH4C00();
        }
    }
}
