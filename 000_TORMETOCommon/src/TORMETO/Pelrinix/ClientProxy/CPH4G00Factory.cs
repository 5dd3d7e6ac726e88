/*
 * Create returns a new CPH4G00 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 無実績一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4G00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4G00 Create()
        {
            return new CPH4G00();
        }
    }
}
