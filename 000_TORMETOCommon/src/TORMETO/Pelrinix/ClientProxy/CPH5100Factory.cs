/*
 * Create returns a new CPH5100 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 請求書のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH5100Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH5100 Create()
        {
            return new CPH5100();
        }
    }
}
