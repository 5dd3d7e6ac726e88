/*
 * Create returns a new CPEstimate, which is fixed to the program ID "Estimate".
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積書の印字の設定のクライアントプロキシを作ります。
    /// </summary>
    public static class CPEstimateFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPEstimate Create()
        {
            return new CPEstimate();
        }
    }
}
