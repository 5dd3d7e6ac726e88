/*
 * Create returns a new CPH2300 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 合計見積書のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH2300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH2300 Create()
        {
            return new CPH2300();
        }
    }
}
