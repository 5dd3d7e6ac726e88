/*
 * Returns a new CPH7400 on every call; the proxy keeps no state, so any instance serves.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売掛金残高表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH7400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH7400 Create()
        {
            return new CPH7400();
        }
    }
}
