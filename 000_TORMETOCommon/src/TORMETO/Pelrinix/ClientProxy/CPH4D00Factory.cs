/*
 * Create returns a new CPH4D00 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上行列表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4D00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4D00 Create()
        {
            return new CPH4D00();
        }
    }
}
