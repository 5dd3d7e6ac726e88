/*
 * Create returns a new CPH4B00 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上集計表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4B00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4B00 Create()
        {
            return new CPH4B00();
        }
    }
}
