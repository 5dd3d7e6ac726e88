/*
 * Create returns a new CPH2600 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積集計表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH2600Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH2600 Create()
        {
            return new CPH2600();
        }
    }
}
