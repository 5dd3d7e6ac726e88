/*
 * Create returns a new CPH3200 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受注明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH3200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH3200 Create()
        {
            return new CPH3200();
        }
    }
}
