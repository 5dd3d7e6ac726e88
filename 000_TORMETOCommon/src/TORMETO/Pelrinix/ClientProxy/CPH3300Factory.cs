/*
 * Create returns a new CPH3300 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受注集計表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH3300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH3300 Create()
        {
            return new CPH3300();
        }
    }
}
