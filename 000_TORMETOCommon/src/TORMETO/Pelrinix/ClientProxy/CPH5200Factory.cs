/*
 * Create returns a new CPH5200 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 請求一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH5200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH5200 Create()
        {
            return new CPH5200();
        }
    }
}
