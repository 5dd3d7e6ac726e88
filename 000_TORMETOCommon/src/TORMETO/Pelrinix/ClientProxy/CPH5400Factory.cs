/*
 * Create returns a new CPH5400 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 回収予定表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH5400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH5400 Create()
        {
            return new CPH5400();
        }
    }
}
