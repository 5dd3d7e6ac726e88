/*
 * Create returns a new CPS7400 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 買掛金・未払金残高表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS7400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS7400 Create()
        {
            return new CPS7400();
        }
    }
}
