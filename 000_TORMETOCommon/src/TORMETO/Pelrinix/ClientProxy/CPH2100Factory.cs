/*
 * Create returns a new CPH2100 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積入力（見積伝票）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH2100Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH2100 Create()
        {
            return new CPH2100();
        }
    }
}
