/*
 * Create returns a new CPH4A00 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4A00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4A00 Create()
        {
            return new CPH4A00();
        }
    }
}
